/*
 * Entity that counts shares of one item on one SocialType. Validate returns null.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public class Item_SocialState : BaseEntity<int>, IAggregateRoot
    {
        public int SocialState_Id { get; set; }

        public int ShareCounter { get; set; }

        public SocialType SocialType { get; set; }

        public Item Item { get; set; }

        public override Notification Validate()
        {
            return null;
        }
    }
}
