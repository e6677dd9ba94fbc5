/*
 * Repository for delivery schedules, offering lookup by Schedule_Id and a list of the schedules
 * that are shown on the site.
 */
#region

using System.Linq;
using Mars.Repository.EF;
using Mars.Model;
using System.Collections.Generic;

#endregion

namespace Mars.Repository.EF
{
    public class DeliveryScheduleRepository : Repository<DeliverySchedule, int>, IDeliveryScheduleRepository
    {
        public DeliveryScheduleRepository(EFUnitOfWork uow) : base(uow) { }

        public override DeliverySchedule FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Schedule_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "DeliverySchedule";
        }

        public override IQueryable<DeliverySchedule> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<DeliverySchedule>();
        }

        /// <summary>
        /// Keeps rows with ShowInSite true and sorts them by ascending Priority, so Priority 1
        /// comes before Priority 5. Gives an empty list when none are shown.
        /// </summary>
        public List<DeliverySchedule> activeDeliverySchedules()
        {
            return GetObjectSet().Where(it => it.ShowInSite == true).OrderBy(a => a.Priority).ToList();
        }
    }
}
