/*
 * Entity for a store with a name, an address, login fields, a description, default and active
 * flags and coordinates. It also links to its WorkStation and to lists of regions, admins and
 * stock quantities.
 */
using Mars.Infrastructure;
using System;
using System.Collections.Generic;

namespace Mars.Model
{
    public class Store : BaseEntity<short> , IAggregateRoot
    {
        public short Store_Id { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// IsDefault is bool? while IsActive is a plain bool, so only IsDefault can be null.
        /// </summary>
        public bool? IsDefault { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// Latitude and Longitude are strings, so any numeric use needs parsing.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }

        public virtual WorkStation WorkStation { get; set; }
        public virtual IList<Region> Regions { get; set; }
        public virtual IList<CpAdmin> CpAdmins { get; set; }
        public virtual IList<StoreQuantity> StoreQuantitys { get; set; }

        public override Notification Validate()
        {
            throw new NotImplementedException();
        }
    }
}
