/*
 * Query contract for aggregate-root repositories keyed by TId: lookup by id, full listing,
 * predicate filtering, first or last by a sort key, paging and counting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Mars.Infrastructure
{
    public interface IReadOnlyRepository<T, TId> where T : IAggregateRoot
    {
        #region Methods
        T FindBy(TId id);

        IList<T> FindAll();

        IQueryable<T> Filter(Expression<Func<T, bool>> pred);

        T GetLast(Expression<Func<T, bool>> pred, string sortKey);
        T GetFirst(Expression<Func<T, bool>> pred, string sortKey);

        IEnumerable<T> Paging(string sortKey, bool isAscending, int skip, int take);

        /// <summary>
        /// The parameter order differs from the other overload, because isAscending comes before
        /// sortKey here.
        /// </summary>
        IEnumerable<T> Paging(Expression<Func<T, bool>> pred, bool isAscending, string sortKey, int skip, int take);

        int Count();
        #endregion
    }
}
