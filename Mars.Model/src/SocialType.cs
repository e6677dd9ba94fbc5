/*
 * Entity for a social network type with a title and its per-item share counters held in
 * Item_SocialState rows. Validate returns null.
 */
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class SocialType : BaseEntity<int>, IAggregateRoot
    {
        public int SocialType_Id { get; set; }

        public string SocialTypeTitle { get; set; }

        public virtual IList<Item_SocialState> Item_SocialStates { get; set; }

        public override Notification Validate()
        {
            return null;
        }
    }
}
