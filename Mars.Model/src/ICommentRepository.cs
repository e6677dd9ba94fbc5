/*
 * Comment repository keyed by int, adding a paged lookup per item, replies to one comment, and a
 * latest-comments query.
 */
using Mars.Infrastructure;
using System.Collections.Generic;

namespace Mars.Model
{
    public interface ICommentRepository : IRepository<Comment, int>, IReadOnlyRepository<Comment, int>
    {
        /// <summary>
        /// totalcount is passed by ref, so the caller must initialise it before the call.
        /// </summary>
        IList<Comment> FindCommentByIds(int item_Id, int currentPage, int recordCount, ref int totalcount);
        IList<Comment> FindRepliesCommentByCommentId(int commentId);
        IList<Comment> GetLastComment(int count);
    }
}
