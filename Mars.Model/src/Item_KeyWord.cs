/*
 * Links one Item to one KeyWord and records when the link was made, as a date string and as a
 * DateTime. Validate performs no checks and returns null.
 */
using System;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class Item_KeyWord : BaseEntity<int>, IAggregateRoot
    {
        #region properties
        public int IK_Id { get; set; }
        public string CreateDate { get; set; }
        public DateTime CreateTime { get; set; }
        public Item Item { get; set; }
        public virtual KeyWord KeyWord { get; set; }

        #endregion
        public override Notification Validate()
        {
            return null;
        }
    }
}
