/*
 * Attaches a double Discount to an Item and Edition within a PeriodicDiscount. Validate returns
 * null, so nothing bounds the discount value here.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public class PeriodicDiscount_Items : BaseEntity<int>, IAggregateRoot
    {
        #region proerties
        public int PeriodicDiscount_Items_Id { get; set; }
        public virtual Item Item { get; set; }
        public virtual Edition Edition { get; set; }
        public PeriodicDiscount PeriodicDiscount { get; set; }
        public double Discount { get; set; }
        #endregion
        public override Notification Validate()
        {
            return null;
        }
    }
}
