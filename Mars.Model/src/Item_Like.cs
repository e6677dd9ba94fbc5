/*
 * Entity recording a member's reaction to an item edition: LikedOrNot holds the choice. Validate
 * returns null.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public class Item_Like : BaseEntity<int>, IAggregateRoot
    {
        public int Like_Id { get; set; }

        public int Item_Id { get; set; }

        public int Edition_Id { get; set; }

        public bool LikedOrNot { get; set; }

        public virtual Member Member { get; set; }

        public virtual Item Item { get; set; }

        public override Notification Validate()
        {
            return null;
        }
    }
}
