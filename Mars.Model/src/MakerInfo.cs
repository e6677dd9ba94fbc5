/*
 * Entity holding bio, meta text and a show-in-site flag for a Maker, with a computed image path.
 */
using System;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class MakerInfo : BaseEntity<Int32>, IAggregateRoot
    {
        public Int32 MakerInfo_Id { get; set; }
        public String bio { get; set; }
        public String MetaDSC { get; set; }
        public bool ShowInSite { get; set; }

        public virtual Maker Maker { get; set; }
        /// <summary>
        /// Built from Static.CpFolder and the maker id: id 42 gives CpFolder +
        /// "/centralimages/Maker/42/42.jpg". Maker must be loaded, or reading this throws
        /// NullReferenceException.
        /// </summary>
        public string MakerImage { get { return Static.CpFolder + @"/centralimages/Maker/" + this.Maker.Maker_Id.ToString() + "/" + this.Maker.Maker_Id.ToString() + ".jpg"; } }

        public override Infrastructure.Notification Validate()
        {
            throw new NotImplementedException();
        }
    }
}
