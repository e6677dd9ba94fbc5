/*
 * Holds a subject name with a short Discount, an optional counter and Priority, and lists both its
 * items and its MiddleSubjects. Validate performs no checks and returns null.
 */
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class SecSubject : BaseEntity<int>, IAggregateRoot
    {
        #region properties
        public int SecSubject_Id { get; set; }
        public string Name { get; set; }
        public short Discount { get; set; }
        public int? counter { get; set; }
        public int? Priority { get; set; }

        public virtual IList<Item> Items { get; set; }
        public virtual IList<MiddleSubject> MiddleSubjects { get; set; }
        #endregion
        public override Notification Validate()
        {
            return null;
        }
    }
}
