using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// A member's delivery address.
    /// </summary>
    public class Address : BaseEntity<int>, IAggregateRoot
    {
        public int Address_Id { get; set; }

        public virtual Member Member { get; set; }

        public virtual City City { get; set; }

        public virtual Region Region { get; set; }

        public virtual IList<IOHeader> IOHeaders { get; set; }
    }
}
