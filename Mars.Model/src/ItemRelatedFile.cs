/*
 * Entity for a file attached to an item edition, with title, file name, size and type as strings,
 * a storage address, a download count, a user id and an optional file category. CreateDate is a
 * string, while CreateTime is a DateTime.
 */
using System;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class ItemRelatedFile : BaseEntity<int>, IAggregateRoot
    {
        public int ItemRelatedFile_Id { get; set; }

        public int Edition_Id { get; set; }

        public string Title { get; set; }

        public string FileName { get; set; }

        public string Desc { get; set; }

        public string FileSize { get; set; }

        public string FileType { get; set; }

        public string FileAddr { get; set; }

        public string CreateDate { get; set; }

        public DateTime CreateTime { get; set; }

        public int DownloadCount { get; set; }

        public int User_Id { get; set; }

        public int? FileCategory_Id { get; set; }

        public virtual Item Item { get; set; }

        /// <summary>
        /// Returns null, not a Notification.
        /// </summary>
        public override Notification Validate()
        {
            return null;
        }
    }
}
