/*
 * Entity for a link attached to an item edition, with title, URL, click count, creation date and
 * time, a user id and review text. Validate returns null.
 */
using System;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class ItemRelatedLink : BaseEntity<int>, IAggregateRoot
    {
        public int ItemRelatedLink_Id { get; set; }

        public int Edition_Id { get; set; }

        public string Title { get; set; }

        public string Url { get; set; }

        public int ClickCount { get; set; }

        public string CreateDate { get; set; }

        public DateTime CreateTime { get; set; }

        public int user_Id { get; set; }

        public string review { get; set; }

        public Item Item { get; set; }

        public override Notification Validate()
        {
            return null;
        }
    }
}
