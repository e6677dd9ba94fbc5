/*
 * Stores a keyword title with a WithoutSpace form, an integer Count, an Active flag and string
 * creation date and time. It reaches its items through the Item_KeyWord join entries, and Validate
 * returns null.
 */
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class KeyWord : BaseEntity<int>, IAggregateRoot
    {
        #region properties
        public int KeyWord_Id { get; set; }
        public string KeyWordTitle { get; set; }
        public string WithoutSpace { get; set; }
        public string CreateDate { get; set; }
        public string CreateTime { get; set; }
        public int Count { get; set; }
        public bool Active { get; set; }

        public virtual IList<Item_KeyWord> Item_KeyWords { get; set; }
        #endregion

        public override Notification Validate()
        {
            return null;
        }
    }
}
