/*
 * Holds one delivery address of a member, tied to a city and a region, with the receiving person,
 * phone numbers and postal code; IOHeaders lists the IOHeader rows that point at this address.
 */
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

        public string Person { get; set; }

        public string PostalCode { get; set; }

        public string Mobile { get; set; }

        public string Phone { get; set; }

        public string Address1 { get; set; }

        public virtual Member Member { get; set; }

        public virtual City City { get; set; }

        public virtual Region Region { get; set; }

        public virtual IList<IOHeader> IOHeaders { get; set; }
    }
}
