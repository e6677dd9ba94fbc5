/*
 * Entity for a kind of item with a 16-bit id, a name, a bookType flag and the items and properties
 * that belong to it. Validate returns null.
 */
using System;
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class ItemType : BaseEntity<int>, IAggregateRoot
    {
        public Int16 ItemType_Id { get; set; }

        public string Name { get; set; }

        public bool bookType { get; set; }

        public virtual IList<Item> Items { get; set; }
        
        public virtual IList<PropertyTbl> Properties { get; set; }

        public override Notification Validate()
        {
            return null;
        }
    }
}
