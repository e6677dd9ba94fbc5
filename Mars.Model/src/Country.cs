/*
 * A country entity keyed by Country_Id, holding the provinces that belong to it.
 */
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class Country : BaseEntity<int>, IAggregateRoot
    {
        public int Country_Id { get; set; }

        public virtual IList<Province> Provinces { get; set; }
    }
}
