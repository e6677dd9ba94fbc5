using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// An item mailed to a friend; Member is null when the sender is not signed in.
    /// </summary>
    public class Item_MailToFriend : BaseEntity<int>, IAggregateRoot
    {
        public int Friend_Id { get; set; }

        public string FriendName { get; set; }

        public string FriendEmail { get; set; }

        public virtual Item Item { get; set; }

        public virtual Member Member { get; set; }
    }
}
