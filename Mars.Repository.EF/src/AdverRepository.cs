/*
 * Reads Adver rows from the shared context and keeps those live right now: active, already started
 * and not yet finished, judged by date and then by time on the boundary day. The listing methods
 * differ only in their extra filter (none, a type id or a category title), and each returns a list
 * sorted by Priority, lowest first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mars.Infrastructure;
using Mars.Infrastructure.Helper;
using Mars.Model;

namespace Mars.Repository.EF
{
    public class AdverRepository : Repository<Adver, int>, IAdverRepository
    {
        public AdverRepository(EFUnitOfWork uow) : base(uow) { }

        public override Adver FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Adver_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "Adver";
        }

        public override IQueryable<Adver> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Adver>();
        }
        /// <summary>
        /// A typeid of -1 means no type filter; any other value keeps only ads of that AdverType.
        /// </summary>
        public List<Adver> GetActiveAdver(int typeid)
        {
            List<Adver> Result = new List<Adver>();
            // Today becomes the Persian calendar date string that StartDate and FinishDate are
            // compared with. The date and the clock are read once, so every row is tested against
            // the same moment.
            string TodayDate = PersianCalendar.ConvertToPersianDate(DateTime.Now.ToString("yyyy/MM/dd"));
            DateTime NowTime = DateTime.Now;

            if (typeid == -1)
            {
                // An ad has started when today is past StartDate, or is StartDate and now is at or
                // after StartTime. It is unfinished when today is before FinishDate, or is
                // FinishDate and now is at or before FinishTime, so both ends are inclusive. Dates
                // are compared as text, which orders them correctly only while both sides share
                // one zero-padded year/month/day layout.
                Result = GetObjectSet().
                              Where(item => item.Active == true &&
                                            ((string.Compare(TodayDate, item.StartDate) > 0) ||
                                             (string.Compare(TodayDate, item.StartDate) == 0 &&
                                              DateTime.Compare(NowTime, item.StartTime) >= 0)
                                            ) &&
                                            ((string.Compare(TodayDate, item.FinishDate) < 0) ||
                                             (string.Compare(TodayDate, item.FinishDate) == 0 && DateTime.Compare(NowTime, item.FinishTime) <= 0)
                                             )).OrderBy(it => it.Priority).ToList();
            }
            else
            {
                Result = GetObjectSet().
                    Where(item => item.AdverType.AdverType_Id == typeid && item.Active == true &&
                                  ((string.Compare(TodayDate, item.StartDate) > 0) ||
                                   (string.Compare(TodayDate, item.StartDate) == 0 &&
                                    DateTime.Compare(NowTime, item.StartTime) >= 0)
                                  ) &&
                                  ((string.Compare(TodayDate, item.FinishDate) < 0) ||
                                   (string.Compare(TodayDate, item.FinishDate) == 0 &&
                                    DateTime.Compare(NowTime, item.FinishTime) <= 0)
                                  )).OrderBy(it => it.Priority).ToList();
            }
            return Result;
        }

        /// <summary>
        /// Uses the same live-window test as GetActiveAdver, keyed by an exact category title; a
        /// title with no match gives an empty list.
        /// </summary>
        public List<Adver> GetActiveAdverBycat(string catName)
        {
            List<Adver> Result = new List<Adver>();
            string TodayDate = PersianCalendar.ConvertToPersianDate(DateTime.Now.ToString("yyyy/MM/dd"));
            DateTime NowTime = DateTime.Now;


            Result = GetObjectSet().
                        Where(item => item.Category.CategoryTitle == catName && item.Active == true &&
                                      ((string.Compare(TodayDate, item.StartDate) > 0) ||
                                       (string.Compare(TodayDate, item.StartDate) == 0 &&
                                        DateTime.Compare(NowTime, item.StartTime) >= 0)
                                      ) &&
                                      ((string.Compare(TodayDate, item.FinishDate) < 0) ||
                                       (string.Compare(TodayDate, item.FinishDate) == 0 &&
                                        DateTime.Compare(NowTime, item.FinishTime) <= 0)
                                      )).OrderBy(it => it.Priority).ToList();
            return Result;
        }
    }
}
