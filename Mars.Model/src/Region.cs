/*
 * Describes a region within a City, with a WithOutSpace name form and an optional Enable flag, and
 * lists the addresses and stores in it. Validate returns null.
 */
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class Region : BaseEntity<int>, IAggregateRoot
    {
        #region propeties
        public int Region_Id { get; set; }
        public string RegionName { get; set; }
        public string WithOutSpace { get; set; }
        public bool? Enable { get; set; }
        public virtual IList<Address> Addresses { get; set; }
        public virtual City City { get; set; }
        public virtual IList<Store> Stores { get; set; }
        #endregion
        public override Notification Validate()
        {
            return null;
        }
    }
}
