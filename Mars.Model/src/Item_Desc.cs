/*
 * Entity holding a description text for an item edition, with an optional flag for admin posts.
 * Validate returns null.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public class Item_Desc : BaseEntity<int>, IAggregateRoot
    {
        public int Desc_Id { get; set; }

        public int? Edition_Id { get; set; }

        public string Desc { get; set; }

        public Item Item { get; set; }

        public bool? PostedByAdmin { get; set; }

        public override Notification Validate()
        {
            return null;
        }
    }
}
