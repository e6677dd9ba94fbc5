/*
 * One row of a related-books search result: row position, item and edition ids, book name,
 * optional maker id and name, price, discounted price and stock.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public class SiteSearchRelatedBookResult
    {
        public int Row { get; set; }

        public int Item_Id { get; set; }

        public string BookName { get; set; }

        public int Edition_Id { get; set; }

        public int? Maker_Id { get; set; }

        public string Maker { get; set; }

        public int Price { get; set; }

        public int DiscountPrice { get; set; }

        public int StoreQuantity { get; set; }
    }
}
