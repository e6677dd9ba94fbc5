/*
 * Entity with a long key that stores one property value as a string. It has optional links to an
 * item and to the PropertyTbl that defines the property.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public class Item_Property : BaseEntity<long>, IAggregateRoot
    {
        public long Item_Property_Id { get; set; }

        public int? Item_Id { get; set; }

        public int? Property_Id { get; set; }

        public string Value { get; set; }

        public virtual Item Item { get; set; }

        public virtual PropertyTbl PropertyTbl { get; set; }
    }
}
