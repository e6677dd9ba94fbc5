/*
 * A kind of advert, keyed by AdverType_Id, with the adverts filed under it.
 */
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class AdverType : BaseEntity<int>, IAggregateRoot
    {
        public int AdverType_Id { get; set; }

        public virtual IList<Adver> Advers { get; set; }
    }
}
