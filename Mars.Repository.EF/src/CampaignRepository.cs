#region

using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Mars.Infrastructure.Helper;
using Mars.Model;

#endregion

namespace Mars.Repository.EF
{
    /// <summary>
    /// Repository for campaigns; every query reads a fresh object set from the shared velteTra data
    /// context, so results reflect that context's tracking.
    /// </summary>
    public class CampaignRepository : Repository<Campaign, int>, ICampaignRepository
    {
        public CampaignRepository(EFUnitOfWork uow) : base(uow) { }

        public override Campaign FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Campaign_Id == Id);
        }

        /// <summary>
        /// جستجوی کمپین  بر اساس نام کمپین
        /// </summary>
        /// <param name="Name"> نام کمپین</param>

        public Campaign GetCampaignByName(string Name)
        {
            return GetObjectSet().Where(it => it.CampaignTitle == Name).FirstOrDefault();
        }

        public override string GetEntitySetName()
        {
            return "Campaign";
        }

        public override IQueryable<Campaign> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Campaign>();
        }

        /// <summary>
        /// دریافت کردن کمپین های فعال
        /// </summary>

        public List<Campaign> ActiveCampaign()
        {
            var campaign = new List<Campaign>();
            // Dates are compared as Persian "yyyy/MM/dd" strings, so StartDate and FinishDate must
            // be stored zero-padded in the same form for ordinal comparison to match date order.
            var TodayDate = PersianCalendar.ConvertToPersianDate(DateTime.Now.ToString("yyyy/MM/dd"));
            // Times use 24-hour "HH:mm", so "09:05" sorts before "14:30" as text; stored StartTime
            // and FinishTime need the same padded format.
            var NowTime = DateTime.Now.ToString("HH:mm");

            // A campaign is active when enabled and now falls between start and finish inclusive;
            // on the start day the start time must have passed, on the finish day the finish time
            // must not.
            campaign = GetObjectSet().Where(item => item.Enable == true &&
                                                    // تاریخ امروز بعد و یا مساوی تاریخ شروع
                                                   (string.Compare(TodayDate, item.StartDate) > 0 ||
                                                    string.Compare(TodayDate, item.StartDate) == 0 && string.Compare(NowTime, item.StartTime) >= 0)
                                                    &&

                                                  (// تاریخ امروز قبل از تاریخ پایان
                                                   (string.Compare(TodayDate, item.FinishDate) < 0 ||
                                                    // تاریخ امروز قبل از تاریخ پایان تاریخ
                                                    // و ساعت جاری از ساعت پایان کمتر باشد
                                                    string.Compare(TodayDate, item.FinishDate) == 0 && string.Compare(NowTime, item.FinishTime) <= 0)
                                                  )).ToList();
            return campaign;
        }

        public List<Campaign> GetCampaignByItem(int edition_Id, Item ItemObj)
        {
            var campaign = new List<Campaign>();
            // The edition_Id argument plays no part in the filter; matching is by item only, and a
            // campaign listing the item in several details appears once per detail.
            campaign = (from c in GetObjectSet()
                        from cd in c.CampaignDetails
                        where
                        cd.Item.Item_Id == ItemObj.Item_Id
                        select c
            ).ToList();
            return campaign;
        }

        public IList<SiteSearchNormalResult> GetCampaignItem(int pageNumber, int campaignId, int recordCount, string sortType, bool sortOrder,
            bool withInventoryOnly, bool withMedalsOnly, out int countResult)
        {
            // Parameter order matters: countResult is read back by index 7 after execution.
            var parameters = new[]
            {
                new ObjectParameter("PageNumber", pageNumber),
                new ObjectParameter("campaignId", campaignId),
                new ObjectParameter("recordCount", recordCount),
                new ObjectParameter("sortType", sortType),
                new ObjectParameter("sortStyle", sortOrder),
                new ObjectParameter("withInventoryOnly", withInventoryOnly),
                new ObjectParameter("withMedalsOnly", withMedalsOnly),
                new ObjectParameter("countResult", typeof(int))
            };
            var result = DataContextFactory.Get30BookModelDataContext().ExecuteFunction<SiteSearchNormalResult>("GetSiteCampaignItem", parameters);
            // The result must be materialised before the output parameter is read, since its value
            // is only filled once the reader has been consumed.
            IList<SiteSearchNormalResult> items = result.ToList();
            countResult = Convert.ToInt32(parameters[7].Value);
            return items;
        }

        /// <summary>
        ///  بررسی کردن وجود کتاب در کمپین های فعال
        /// </summary>
        /// <param name="Item_Id"> کد کتاب</param>

        public bool HasActiveCampaign(int Item_Id)
        {
            // Any failure, including a null Item on a campaign detail, is reported as no active
            // campaign rather than thrown.
            try
            {
                var TodayDate = PersianCalendar.ConvertToPersianDate(DateTime.Now.ToString("yyyy/MM/dd"));
                var NowTime = DateTime.Now.ToString("HH:mm");

                var campaign = GetObjectSet().Where(item => item.Enable == true &&
                                                        // تاریخ امروز بعد و یا مساوی تاریخ شروع
                                                       (string.Compare(TodayDate, item.StartDate) > 0 ||
                                                        string.Compare(TodayDate, item.StartDate) == 0 && string.Compare(NowTime, item.StartTime) >= 0)
                                                        &&

                                                      (// تاریخ امروز قبل از تاریخ پایان
                                                       (string.Compare(TodayDate, item.FinishDate) < 0 ||
                                                        // تاریخ امروز قبل از تاریخ پایان تاریخ
                                                        // و ساعت جاری از ساعت پایان کمتر باشد
                                                        string.Compare(TodayDate, item.FinishDate) == 0 && string.Compare(NowTime, item.FinishTime) <= 0)
                                                      )).ToList();
                if (campaign.Count() > 0)
                {
                    // Filtering by item runs in memory over the already loaded active campaigns,
                    // with lazy loading of their details.
                    var result = campaign.Where(it => it.CampaignDetails.Any(a => a.Item.Item_Id == Item_Id)).ToList();
                    if (result.Count() > 0)
                    {
                        return true;
                    }
                }//end if
                return false;
            }//end try
            catch
            {
                return false;
            }
        }
    }
}
