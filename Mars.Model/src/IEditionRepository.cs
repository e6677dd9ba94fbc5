/*
 * Edition repository keyed by int, adding lookups by item and edition id and a maximum-edition
 * query.
 */
using Mars.Infrastructure;
using System;

namespace Mars.Model
{
    public interface IEditionRepository : IRepository<Edition, int> , IReadOnlyRepository<Edition , int>
    {
        Edition FindByItemAndEdition(int itemId, int editionId);
        Edition GetBookDetails(int itemId, int editionId);

        /// <summary>
        /// The result is Nullable&lt;int&gt;, so callers must handle a null result.
        /// </summary>
        Nullable<int> GetMaxEdition(int itemId , int workStationId);
    }
}
