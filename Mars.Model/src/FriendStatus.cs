/*
 * A status a member friendship can have, with the MemberFriend rows in that status.
 */
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class FriendStatus : BaseEntity<int>, IAggregateRoot
    {
        public int FriendStatus_Id { get; set; }

        public virtual IList<MemberFriend> MemberFriends { get; set; }
    }
}
