using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// A control-panel user of a store, who handles orders.
    /// </summary>
    public class CpAdmin : BaseEntity<int>, IAggregateRoot
    {
        public int CpAdmin_Id { get; set; }

        public virtual Store Store { get; set; }

        public virtual IList<IOHeader> IOHeaders { get; set; }
    }
}
