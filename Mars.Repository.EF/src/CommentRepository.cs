/*
 * Reads visible comments in three ways: a page of an item's top-level comments with their total
 * count, the latest top-level comments site-wide, and the direct replies to one comment. Every
 * query keeps only rows with IsAllowToShow true and sorts newest first by Comment_Id.
 */
#region

using System.Collections.Generic;
using System.Linq;
using Mars.Model;

#endregion

namespace Mars.Repository.EF
{
    public class CommentRepository : Repository<Comment, int>, ICommentRepository
    {
        public CommentRepository(EFUnitOfWork uow) : base(uow) { }

        public override Comment FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Comment_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "Comment";
        }

        public override IQueryable<Comment> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Comment>();
        }

        /// <summary>
        /// totalcount comes from a separate count query using the same filter as the page query, so
        /// two database queries run. currentPage starts at 1: page 3 with recordCount 10 skips 20
        /// rows and takes 10.
        /// </summary>
        public IList<Comment> FindCommentByIds(int item_Id, int currentPage, int recordCount, ref int totalcount)
        {
            totalcount = GetObjectSet().Where(it => it.Item.Item_Id == item_Id && it.CommentParent == null && it.IsAllowToShow == true).Count();

            return GetObjectSet().Where(it => it.Item.Item_Id == item_Id && it.CommentParent == null && it.IsAllowToShow == true).OrderByDescending(it => it.Comment_Id).Skip((currentPage - 1) * recordCount).Take(recordCount).ToList();
        }
        /// <summary>
        /// Top-level means CommentParent is null, so replies never appear in this list.
        /// </summary>
        public IList<Comment> GetLastComment(int count)
        {
            return GetObjectSet().Where(it =>  it.CommentParent == null && it.IsAllowToShow == true).OrderByDescending(it => it.Comment_Id).Take(count).ToList();
        }
        /// <summary>
        /// Returns only comments whose direct parent has commentId; replies to those replies are
        /// not included.
        /// </summary>
        public IList<Comment> FindRepliesCommentByCommentId(int commentId)
        {
            return GetObjectSet().Where(it => it.CommentParent.Comment_Id == commentId && it.IsAllowToShow == true).OrderByDescending(it => it.Comment_Id).ToList();
        }
    }
}
