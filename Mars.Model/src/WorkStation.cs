/*
 * Entity for a workstation with a name, a plugin name, an address, an active flag and a
 * description, holding a collection of Stores.
 */
using System;
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class WorkStation : BaseEntity<Int16>, IAggregateRoot
    {
        public Int16 WorkStation_Id { get; set; }
        public string Name { get; set; }
        public string PluginName { get; set; }
        public string Address { get; set; }
        public bool IsActive { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Stores is an ICollection, while the other entities here use IList for their navigation
        /// lists.
        /// </summary>
        public virtual ICollection<Store> Stores { get; set; }

        public override Notification Validate()
        {
            throw new NotImplementedException();
        }
    }
}
