using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// An item a voucher is limited to.
    /// </summary>
    public class Bon_Item : BaseEntity<int>, IAggregateRoot
    {
        public int BonItem_Id { get; set; }

        public virtual Bon Bon { get; set; }

        public virtual Item Item { get; set; }
    }
}
