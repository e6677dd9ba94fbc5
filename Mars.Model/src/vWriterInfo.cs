/*
 * Flat writer row with a name, bio, meta text, priority and book quantity, plus a computed image
 * path.
 */
using Mars.Infrastructure;
using System;
using System.Web;

namespace Mars.Model
{
    public class vWriterInfo : BaseEntity<int>, IAggregateRoot
    {
        public int Writer_Id { get; set; }
        public string Name { get; set; }
        public string bio { get; set; }
        public string MetaDSC { get; set; }
        public int Priority { get; set; }
        /// <summary>
        /// Built from the flat Writer_Id, unlike WriterInfo.WriterImage; 5 gives CpFolder +
        /// "/centralimages/Writer/5/5.jpg".
        /// </summary>
        public string WriterImage { get { return Static.CpFolder + @"/centralimages/Writer/" + Writer_Id.ToString() + "/" + Writer_Id.ToString() + ".jpg"; } }
        public int bookQuantity { get; set; }
        public override Notification Validate()
        {
            throw new NotImplementedException();
        }
    }
}
