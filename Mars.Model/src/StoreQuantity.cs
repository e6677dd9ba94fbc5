/*
 * Entity for the stock quantity of one item edition in one store.
 */
using Mars.Infrastructure;
using System.Web;

namespace Mars.Model
{
    public class StoreQuantity : BaseEntity<int> , IAggregateRoot
    {
        public int StoreQuantity_Id { get; set; }
        public int Quantity { get; set; }

        public virtual Edition Edition { get; set; }
        public virtual Item Item { get; set; }
        public virtual Store Store { get; set; }

        public override Notification Validate()
        {
            // Returns null rather than a Notification, so callers must treat null as a possible
            // validation result.
            return null;
        }

    }
}
