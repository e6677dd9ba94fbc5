using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// One code of a voucher; the orders that used it are in IOHeaders.
    /// </summary>
    public class BonNumber : BaseEntity<int>, IAggregateRoot
    {
        public int BonNumber_Id { get; set; }

        public string Number { get; set; }

        public virtual Bon Bon { get; set; }

        public virtual IList<IOHeader> IOHeaders { get; set; }
    }
}
