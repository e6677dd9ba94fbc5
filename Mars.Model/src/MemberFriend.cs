/*
 * Records a request between two members, Friend and Friendship, with a request date string and
 * DateTime, an accept-or-deny date string and a FriendStatus. Validate returns null.
 */
using System;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class MemberFriend : BaseEntity<int>, IAggregateRoot
    {
        #region properties
        public int MemberFriend_Id { get; set; }
        public string ReaqustDate { get; set; }
        public DateTime RequastTime { get; set; }
        public string AcceptOrDenyDate { get; set; }
        public virtual FriendStatus FriendStatus { get; set; }
        public virtual Member Friend{get;set;}
        public virtual Member Friendship { get; set; }
        #endregion
        public override Notification Validate()
        {
            return null;
        }
    }
}
