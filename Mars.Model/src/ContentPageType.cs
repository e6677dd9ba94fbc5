/*
 * A kind of content page, keyed by ContentType_Id, with the pages filed under it.
 */
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class ContentPageType : BaseEntity<int>, IAggregateRoot
    {
        public int ContentType_Id { get; set; }

        public virtual IList<ContentPage> ContentPages { get; set; }
    }
}
