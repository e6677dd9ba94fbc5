/*
 * Stores a member's quote from an item, with a like count, a show flag and the creation date in
 * three forms. Its Validate is the only one in these entities that checks anything.
 */
using Mars.Infrastructure;
using System;

namespace Mars.Model
{
    public class QuoteOfBook : BaseEntity<int>, IAggregateRoot
    {
        #region properties
        public int Quote_Id { get; set; }
        [XSSAttack]
        public string Quote { get; set; }
        public int Edition_Id { get; set; }
        public int LikeCount { get; set; }
        public bool IsAllowToShow { get; set; }
        public DateTime CreateDate { get; set; }
        public string CreatePersianDate { get; set; }
        public string CreateTime { get; set; }
        public virtual Item Item { get; set; }
        public virtual Member Member { get; set; }
        #endregion



        public override Notification Validate()
        {
            var notify = new Notification();
            // A null or empty Quote adds an error, while whitespace-only text passes. A
            // Notification is always returned, and it is empty when the quote is valid.
            if (string.IsNullOrEmpty(Quote))
            {
                notify.AddError(new Error { Description = "Quote Text Required" });
            }
            return notify;
        }
    }
}
