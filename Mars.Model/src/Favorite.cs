/*
 * Entity for a member's favorite record on an item, with an optional edition and its creation date
 * and time kept as strings. It also links to the item, the member, a like and a read status.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public class Favorite : BaseEntity<int>, IAggregateRoot
    {
        public int Favorite_Id { get; set; }

        public int? Edition_Id { get; set; }

        public int Member_Id { get; set; }

        public int Item_Id { get; set; }

        public string CreateDate { get; set; }

        public string CreateTime { get; set; }

        public virtual Item Item { get; set; }

        public virtual Member Member { get; set; }

        public virtual Item_Like Item_Like { get; set; }
        
        public virtual ReadStatus ReadStatus { get; set; }

        /// <summary>
        /// Returns null, not a Notification.
        /// </summary>
        public override Notification Validate()
        {
            return null;
        }
    }
}
