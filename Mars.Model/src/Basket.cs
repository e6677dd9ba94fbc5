using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// One line of a member's basket: an edition of an item and how many of it.
    /// </summary>
    public class Basket : BaseEntity<int>, IAggregateRoot
    {
        public int Basket_Id { get; set; }

        public int Quantity { get; set; }

        public virtual Member Member { get; set; }

        public virtual Item Item { get; set; }

        public virtual Edition Edition { get; set; }
    }
}
