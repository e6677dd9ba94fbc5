/*
 * Finds the discount that applies to one item right now. It joins each PeriodicDiscount_Items row
 * to its PeriodicDiscount and keeps only discounts that are active and whose date-time window
 * contains the current moment. Zero is returned when no such row exists.
 */
using System;
using System.Linq;

using Mars.Infrastructure;
using Mars.Model;
using Mars.Infrastructure.Helper;

namespace Mars.Repository.EF
{
    public class PeriodicDiscount_ItemsRepository : Repository<PeriodicDiscount_Items, int>, IPeriodicDiscount_ItemsRepository
    {
        public PeriodicDiscount_ItemsRepository(EFUnitOfWork uow) : base(uow) { }

        public override PeriodicDiscount_Items FindBy(int Id)
        {
            // Lookup by id is not offered for this type; calling it always throws
            // NotSupportedException.
            throw new NotSupportedException();
        }

        public override string GetEntitySetName()
        {
            return "PeriodicDiscount_Items";
        }

        public override System.Linq.IQueryable<PeriodicDiscount_Items> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<PeriodicDiscount_Items>();
        }


        public double getDiscount(Item item, int Edition_Id)
        {
            var TodayDate = PersianCalendar.ConvertToPersianDate(DateTime.Now.ToString("yyyy/MM/dd"));
            var NowTime = DateTime.Now.ToString("HH:mm");
            // Uses the same window test as PeriodicDiscountRepository: a row whose discount ends
            // today at "18:00" qualifies at "17:59" and at "18:00", but not at "18:01". If several
            // rows qualify, FirstOrDefault takes one of them.
            var periodicDiscount_Items = GetObjectSet().Where(it => it.Item.Item_Id == item.Item_Id
                && it.PeriodicDiscount.IsActive == true
                && (String.Compare(TodayDate, it.PeriodicDiscount.StartDate) > 0 ||
                 (String.Compare(TodayDate, it.PeriodicDiscount.StartDate) == 0 && String.Compare(NowTime, it.PeriodicDiscount.StartTime) >= 0))
                && (String.Compare(TodayDate, it.PeriodicDiscount.EndDate) < 0 ||
                 (String.Compare(TodayDate, it.PeriodicDiscount.EndDate) == 0 && String.Compare(NowTime, it.PeriodicDiscount.EndTime) <= 0))).FirstOrDefault();
            // Null means no active discount covers this item, so zero is returned as the discount.
            if (periodicDiscount_Items != null)
            {
                return periodicDiscount_Items.Discount;
            }
            else
            {
                return 0;
            }
        }
    }
}
