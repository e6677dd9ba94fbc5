/*
 * Two result shapes for item data: BookDetailsResult holds one book's full details with counters
 * and prices, and ItemResult holds one row of an item listing. Both are plain property bags filled
 * from outside, and their only logic sits in derived getters. BookDetailsResult turns its two
 * prices into display strings through one shared format. ItemResult derives a shortened name from
 * ItemName and builds its URL form from that shortened name.
 */
using System;

namespace Mars.Model
{
    public class BookDetailsResult
    {
        /// <summary>
        /// A three-section custom numeric format: positives get group separators and up to two
        /// decimals, negatives show in parentheses without a minus sign, and zero prints as "0".
        /// Under a comma-grouping culture, 1234567 gives "1,234,567" and -1500 gives "(1,500)".
        /// </summary>
        private string NumbericFormat = "#,###0.##;(#,##0.##);0";

        public int Item_Id { get; set; }

        public string Name { get; set; }

        public string OrginalName { get; set; }

        public string ISBN { get; set; }

        public string EditionDate { get; set; }

        public int EditionNo { get; set; }

        public int? Edition_Id { get; set; }

        public int Writer_Id { get; set; }

        public string Writer { get; set; }

        public int? Translator_Id { get; set; }

        public string Translator { get; set; }

        public int Maker_Id { get; set; }

        public string Maker { get; set; }

        public string ItemType { get; set; }

        public int FirstSubject_Id { get; set; }

        public string FirstSubject { get; set; }

        public int SecSubject_Id { get; set; }

        public string SecSubject { get; set; }

        public int Category_Id { get; set; }

        public string Category { get; set; }

        public int PageNo { get; set; }

        public int Weight { get; set; }

        public string Language { get; set; }

        public string BookSize { get; set; }

        public string BookCover { get; set; }

        public string PicAddr { get; set; }

        public int ShowCounter { get; set; }

        public int AdminScore { get; set; }

        public int? CountOfSale { get; set; }

        public int? CountOfLike { get; set; }

        public int? CountOfDislike { get; set; }

        public int? CountOfRead { get; set; }

        public int? CountOfWish { get; set; }

        public int StoreQuantity { get; set; }

        public double ItemScore { get; set; }

        public int ScoreCount { get; set; }

        public int SalePrice { get; set; }

        public string SalePriceString
        {
            get
            {
                // Zero returns "0" directly, and any other value goes through NumbericFormat, so
                // the separators follow the current culture.
                return SalePrice != 0 ? SalePrice.ToString(NumbericFormat) : "0";
            }
            // Assignments are discarded, and the getter always recomputes the string from
            // SalePrice.
            set { }
        }

        public double PriceWithDiscount { get; set; }

        public string PriceWithDiscountString
        {
            get
            {
                // PriceWithDiscount is a double, so fractions round to two places: 1234.567 gives
                // "1,234.57" under a comma-grouping culture.
                return PriceWithDiscount != 0 ? PriceWithDiscount.ToString(NumbericFormat) : "0";
            }
            set { }
        }
    }

    public class ItemResult
    {
        public int row { get; set; }
        public int Item_Id { get; set; }
        public string ItemName { get; set; }
        public string NameWithoutMakerName
        {
            // Names of two characters or fewer also give an empty string. For "Title (Vol 2)
            // (Maker)" the cut falls at the first ')', which gives "Title (Vol 2)".
            get
            {
                // Keeps text up to and including the first ')'; a name with no ')' stays whole, and a
                // null name gives an empty string.
                return (ItemName != null && ItemName.Length > 2) ? (ItemName.Contains(")") ? string.Format("{0}{1}", ItemName.Substring(0, ItemName.IndexOf(')')), ")") : ItemName) : string.Empty;
            }
        }

        public string ItemUrlName
        {
            get
            {
                // Starts from NameWithoutMakerName, strips the parentheses, trims the ends, then
                // turns each remaining space into '-'. So "Title (Vol 2)" gives "Title-Vol-2", and
                // a double space gives a double hyphen.
                return System.Text.RegularExpressions.Regex.Replace(NameWithoutMakerName, "[()]", "").Trim().Replace(" ", "-");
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
        public string Desc { get; set; }
    }
}
