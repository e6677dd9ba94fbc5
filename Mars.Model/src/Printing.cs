/*
 * Entity for a catalogue entry whose maker, writer, subject and other details are plain strings
 * rather than references. Its picture path and PriceT are derived values.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public class Printing : BaseEntity<int>, IAggregateRoot
    {
        public int Printing_Id { get; set; }

        public string Name { get; set; }

        public string OrginalName { get; set; }

        public string Maker { get; set; }

        public string Subject { get; set; }

        public string Writer { get; set; }

        public string Translator { get; set; }

        public string Language { get; set; }

        public string EditionDate { get; set; }

        public int? Price { get; set; }

        public int? EditionNo { get; set; }

        public string Cover { get; set; }

        public string Size { get; set; }

        public int? page { get; set; }

        public string PicAddr { get; set; }

        public string PicAddress
        {
            get
            {
                // Built from the shared Static.ItemPicFolder and the id, not from PicAddr. With
                // Printing_Id 42 the path ends in "/CommingItems/42.jpg".
                return Static.ItemPicFolder + "/CommingItems/" + this.Printing_Id + ".jpg";
            }
        }

        /// <summary>
        /// Integer division by 10 truncates, so a Price of 12345 gives 1234. A null Price gives 0.
        /// </summary>
        public int? PriceT { get { return this.Price == null ? 0 : this.Price / 10; } }

        public int? Weight { get; set; }

        public string Desc { get; set; }

        public int? User_Id { get; set; }

        public bool Enable { get; set; }

        public string pDate { get; set; }

        public string pTime { get; set; }

        public string ISBN { get; set; }
    }
}
