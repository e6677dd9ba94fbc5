/*
 * Entity for a data type entry, holding its name, a description and the PropertyTbl rows that use
 * it.
 */
using Mars.Infrastructure;
using System.Collections.Generic;

namespace Mars.Model
{
    public class DataTypeTbl : BaseEntity<int>, IAggregateRoot
    {
        public int DataType_Id { get; set; }

        public string DataType { get; set; }

        public string Description { get; set; }

        public virtual IList<PropertyTbl> Properties { get; set; }
    }
}
