/*
 * A device entity keyed by Device_Id, with the Statistic rows recorded against it.
 */
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class Device : BaseEntity<int>, IAggregateRoot
    {
        public int Device_Id { get; set; }

        public virtual IList<Statistic> Statistics { get; set; }
    }
}
