/*
 * Entity for a writer with names, a description, a row number and an optional priority, linked to
 * items, member favourites and info records.
 */
using Mars.Infrastructure;
using System.Collections.Generic;

namespace Mars.Model
{
    public class Writer : BaseEntity<int>, IAggregateRoot
    {
        public int Writer_Id { get; set; }
        public string Name { get; set; }
        public string Desc { get; set; }
        public string WithOutSpace { get; set; }
        public int Row { get; set; }
        public int? Priority { get; set; }

        public virtual IList<Item> Items { get; set; }

        public virtual IList<MemberWriterFav> MemberWriterFavs { get; set; }
        public virtual IList<WriterInfo> WriterInfos { get; set; }

        /// <summary>
        /// Returns null instead of a Notification, as Translator and StoreQuantity do.
        /// </summary>
        public override Infrastructure.Notification Validate()
        {
            return null;
        }
    }
}
