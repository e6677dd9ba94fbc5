/*
 * Names a reading status under ReadStatus_Id and lists the Favorite rows that use it. Validate
 * returns null without checks.
 */
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class ReadStatus : BaseEntity<int>, IAggregateRoot
    {
        #region propeties
        public int ReadStatus_Id { get; set; }
        public string ReadStatusTitle { get; set; }
        public virtual IList<Favorite> Favorites { get; set; }
        #endregion
        public override Notification Validate()
        {
            return null;
        }
    }
}
