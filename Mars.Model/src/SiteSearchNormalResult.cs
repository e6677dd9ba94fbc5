/*
 * One row of a site search result. It has the same shape as ItemResult minus Desc, and
 * NameWithoutMakerName and ItemUrlName derive display and URL forms of ItemName.
 */
using Mars.Infrastructure;
using System.Text.RegularExpressions;

namespace Mars.Model
{
    public class SiteSearchNormalResult
    {
        public int row { get; set; }
        public int Item_Id { get; set; }
        public string ItemName { get; set; }
        public string NameWithoutMakerName
        {
            // Names of two characters or fewer also give an empty string. "Book (Maker) 2nd"
            // becomes "Book (Maker)" because the cut keeps everything up to the first ')'.
            get
            {
                // A name with no ')' stays whole; a null name gives an empty string.
                return (ItemName != null && ItemName.Length > 2) ? (ItemName.Contains(")") ? string.Format("{0}{1}", ItemName.Substring(0, ItemName.IndexOf(')')), ")") : ItemName) : string.Empty;
            }
        }

        public string ItemUrlName
        {
            get
            {
                // Strips the parentheses, trims, and turns each space into '-', so "Book (Maker)"
                // gives "Book-Maker".
                return Regex.Replace(NameWithoutMakerName, "[()]", "").Trim().Replace(" ","-");
            }
        }

        public int Edition_Id { get; set; }
        public string Writer { get; set; }
        public string Translator { get; set; }
        public string Maker { get; set; }
        public int Price { get; set; }
        public int DiscountPrice { get; set; }
        public int StoreQuantity { get; set; }
        public int? EditionNo { get; set; }
        public string EditionDate { get; set; }
        public int VisitCount { get; set; }
        public double? ItemScore { get; set; }
        public double? AdminScore { get; set; }
        public int? MedalsCount { get; set; }
    }
}
