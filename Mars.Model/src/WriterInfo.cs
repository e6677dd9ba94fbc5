/*
 * Entity holding bio, meta text and a show-in-site flag for a Writer, with a computed image path.
 */
using Mars.Infrastructure;
using System;

namespace Mars.Model
{
    public class WriterInfo : BaseEntity<Int32>, IAggregateRoot
    {
        public Int32 WriterInfo_Id { get; set; }
        public String bio { get; set; }
        public String MetaDSC { get; set; }
        public bool ShowInSite { get; set; }

        public virtual Writer Writer { get; set; }
        /// <summary>
        /// Needs Writer loaded, or it throws NullReferenceException; Writer_Id 5 gives CpFolder +
        /// "/centralimages/Writer/5/5.jpg".
        /// </summary>
        public string WriterImage { get { return Static.CpFolder + @"/centralimages/Writer/" + this.Writer.Writer_Id.ToString() + "/" + this.Writer.Writer_Id.ToString() + ".jpg"; } }

        public override Notification Validate()
        {
            throw new NotImplementedException();
        }
    }
}
