using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// A time-limited discount; dates are Persian "yyyy/MM/dd" strings and times "HH:mm" strings.
    /// </summary>
    public class PeriodicDiscount : BaseEntity<int>, IAggregateRoot
    {
        public int PeriodicDiscount_Id { get; set; }

        public bool? IsActive { get; set; }

        public string StartDate { get; set; }

        public string StartTime { get; set; }

        public string EndDate { get; set; }

        public string EndTime { get; set; }

        public virtual IList<PeriodicDiscount_Items> PeriodicDiscount_Items { get; set; }
    }
}
