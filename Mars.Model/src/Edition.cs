/*
 * Describes one printed edition of an item: its print details, sale price and weight. Its
 * navigation lists hold the stock, station, section, discount, order, basket and order-line rows
 * that refer to this edition rather than to the item alone.
 */
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// One edition of an item, numbered by EditionNo.
    /// </summary>
    public class Edition : BaseEntity<int>, IAggregateRoot
    {
        public int Edition_Id { get; set; }

        /// <summary>
        /// EditionNo numbers the editions of one item, while Edition_Id is the row key.
        /// </summary>
        public int EditionNo { get; set; }

        public string EditionDate { get; set; }

        public int? PageNo { get; set; }

        public string BookSize { get; set; }

        public string BookCover { get; set; }

        /// <summary>
        /// Nullable, so an edition may have no sale price or weight set.
        /// </summary>
        public int? SalePrice { get; set; }

        public int? Weight { get; set; }

        public virtual Item Item { get; set; }

        public virtual IList<Item_Station> Item_Stations { get; set; }

        public virtual IList<StoreQuantity> StoreQuantitys { get; set; }

        public virtual IList<SectionDetail> SectionDetails { get; set; }

        public virtual IList<PeriodicDiscount_Items> PeriodicDiscount_Items { get; set; }

        public virtual IList<OrderItem_Detail> OrderItem_Details { get; set; }

        public virtual IList<Basket> Baskets { get; set; }

        public virtual IList<IODetail> IODetails { get; set; }
    }
}
