using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// A voucher. BonType 2 takes BuyAmount off the order; forSpecialItems limits it to Bon_Items.
    /// </summary>
    public class Bon : BaseEntity<int>, IAggregateRoot
    {
        public int Bon_Id { get; set; }

        public byte? BonType { get; set; }

        public bool forSpecialItems { get; set; }

        public decimal? BuyAmount { get; set; }

        public virtual IList<BonNumber> BonNumbers { get; set; }

        public virtual IList<Bon_Item> Bon_Items { get; set; }
    }
}
