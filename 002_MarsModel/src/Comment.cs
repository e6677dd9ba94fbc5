using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// A comment on an item; a reply points at its CommentParent. Only IsAllowToShow ones are shown.
    /// </summary>
    public class Comment : BaseEntity<int>, IAggregateRoot
    {
        public int Comment_Id { get; set; }

        public bool IsAllowToShow { get; set; }

        public virtual Item Item { get; set; }

        public virtual Comment CommentParent { get; set; }
    }
}
