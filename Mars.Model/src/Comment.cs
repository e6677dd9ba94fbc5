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

        [XSSAttack]
        public string CommentText { get; set; }

        public string CreateDate { get; set; }

        public virtual Member Member { get; set; }

        public virtual Item Item { get; set; }

        public virtual Comment CommentParent { get; set; }

        /// <summary>
        /// The text is required and must carry no markup.
        /// </summary>
        public override Notification Validate()
        {
            var res = new Notification();
            CheckXSSAttack(res);
            if (string.IsNullOrEmpty(CommentText))
                res.AddError(new Error { Description = "متن نظر را وارد کنید" });
            return res;
        }
    }
}
