/*
 * Join entity with its own IM_Id that pairs one Item with one Medal. Validate returns null.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public class Item_Medal : BaseEntity<int>, IAggregateRoot
    {
        public int IM_Id { get; set; }

        public virtual Item Item { get; set; }

        public virtual Medal Medal { get; set; }

        public override Notification Validate()
        {
            return null;
        }
    }
}
