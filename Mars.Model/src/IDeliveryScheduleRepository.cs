/*
 * DeliverySchedule repository keyed by int, with an extra query returning the active delivery
 * schedules.
 */
using Mars.Infrastructure;
using System.Collections.Generic;

namespace Mars.Model
{
    public interface IDeliveryScheduleRepository : IRepository<DeliverySchedule,int> , IReadOnlyRepository<DeliverySchedule , int>
    {
        List<DeliverySchedule> activeDeliverySchedules();
    }
}
