/*
 * Holds requests tied to a member and an item, each categorised by a LetMeKnowType, with a
 * registration timestamp and a Reported flag. Both classes return null from Validate.
 */
using System;
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class LetMeKnowType : BaseEntity<int>, IAggregateRoot
    {
        public int LetMeKnowType_Id { get; set; }
        public string LetMeKnowTypeTitle { get; set; }

        public virtual IList<LetMeKnow> LetMeKnows { get; set; }

        public override Notification Validate()
        {
            return null;
        }
    }
    public class LetMeKnow : BaseEntity<int>, IAggregateRoot
    {
        #region poperties
        public int LetMeKnow_Id { get; set; }
        /// <summary>
        /// Edition_Id is a plain integer, not a navigation property like Item and Member below.
        /// </summary>
        public int Edition_Id { get; set; }
        public string RegisterDate { get; set; }
        public DateTime RegisterTime { get; set; }
        public bool Reported { get; set; }
        public string ReportedDate { get; set; }
        /// <summary>
        /// Nullable while RegisterTime is not, so a row can exist with no report time recorded.
        /// </summary>
        public DateTime? ReportedTime { get; set; }
        public virtual Item Item { get; set; }
        public virtual LetMeKnowType LetMeKnowType { get; set; }
        public virtual Member Member { get; set; }
        public bool? IsWating { get; set; }
        #endregion
        public override Notification Validate()
        {
            return null;
        }
    }
}
