/*
 * Lists the periodic discounts that are switched on and whose start and end window contains the
 * current moment. Dates and times are compared as text against the current date from
 * PersianCalendar.ConvertToPersianDate and the current "HH:mm" time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Mars.Infrastructure;
using Mars.Model;
using Mars.Infrastructure.Helper;

namespace Mars.Repository.EF
{
    public class PeriodicDiscountRepository : Repository<PeriodicDiscount, int>, IPeriodicDiscountRepository
    {
        public PeriodicDiscountRepository(EFUnitOfWork uow) : base(uow) { }

        public override PeriodicDiscount FindBy(int Id)
        {
            // Lookup by id is not offered for this type; calling it always throws
            // NotSupportedException.
            throw new NotSupportedException();
        }

        public override string GetEntitySetName()
        {
            return "PeriodicDiscount";
        }

        public override System.Linq.IQueryable<PeriodicDiscount> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<PeriodicDiscount>();
        }

        public List<PeriodicDiscount> GetactiveperiodicDiscounts()
        {
            // The text comparisons below only order correctly if StartDate and EndDate are stored
            // in the same zero-padded form as this value.
            var TodayDate = PersianCalendar.ConvertToPersianDate(DateTime.Now.ToString("yyyy/MM/dd"));
            var NowTime = DateTime.Now.ToString("HH:mm");
            // A start bound is passed if today is later than StartDate, or is the same day and the
            // time is at or after StartTime; the end bound mirrors this with EndDate and EndTime.
            // Example: StartDate today with StartTime "08:00" at "07:30" is excluded; at "08:00"
            // it is included.
            return GetObjectSet().Where(it => it.IsActive == true && (String.Compare(TodayDate, it.StartDate) > 0 || (String.Compare(TodayDate, it.StartDate) == 0 && String.Compare(NowTime, it.StartTime) >= 0))
    && (String.Compare(TodayDate, it.EndDate) < 0 || (String.Compare(TodayDate, it.EndDate) == 0 && String.Compare(NowTime, it.EndTime) <= 0))).ToList();
        }
    }
}
