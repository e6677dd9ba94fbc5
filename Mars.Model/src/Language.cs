/*
 * Names a language under a short Language_Id and lists the items that reference it. Validate
 * returns null without checking anything.
 */
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class Language : BaseEntity<short>, IAggregateRoot
    {
        #region properties
        public short Language_Id { get; set; }
        public string Name { get; set; }
        public virtual IList<Item> Items { get; set; }
        #endregion
        public override Notification Validate()
        {
            return null;
        }
    }
}
