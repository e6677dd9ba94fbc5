/*
 * Entity that defines a property by name, with extra text and a required DataTypeTbl. It links to
 * item values through Item_Property and to the ItemTypes that use it.
 */
using Mars.Infrastructure;
using System.Collections.Generic;

namespace Mars.Model
{
    public class PropertyTbl : BaseEntity<int>, IAggregateRoot
    {
        public int Property_Id { get; set; }

        public string Property { get; set; }

        public string Extra { get; set; }

        public int DataType_Id { get; set; }

        public virtual DataTypeTbl DataTypeTbl { get; set; }

        public virtual IList<Item_Property> Item_Properties { get; set; }

        public virtual IList<ItemType> ItemTypes { get; set; }
    }
}
