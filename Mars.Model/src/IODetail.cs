using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// One order line: the item and edition bought, how many, the unit price, the discount percent
    /// and the line total.
    /// </summary>
    public class IODetail : BaseEntity<int>, IAggregateRoot
    {
        public int IODetail_Id { get; set; }

        public int? Quantity { get; set; }

        public decimal? Price { get; set; }

        public int? DiscountPercent { get; set; }

        public decimal? RowSum { get; set; }

        public virtual IOHeader IOHeader { get; set; }

        public virtual Item Item { get; set; }

        public virtual Edition Edition { get; set; }
    }
}
