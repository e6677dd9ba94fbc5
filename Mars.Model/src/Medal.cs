/*
 * Entity for a medal with a title, description and picture address, linked to items through
 * Item_Medal rows. Validate returns null.
 */
using Mars.Infrastructure;
using System.Collections.Generic;

namespace Mars.Model
{
    public class Medal : BaseEntity<int>, IAggregateRoot
    {
        public int Medal_Id { get; set; }

        public string medalTitle { get; set; }

        public string MedalDesc { get; set; }

        public string PicAddr { get; set; }

        public virtual IList<Item_Medal> Item_Medals { get; set; }

        public override Notification Validate()
        {
            return null;
        }
    }
}
