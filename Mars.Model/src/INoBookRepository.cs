/*
 * NoBook repository keyed by int, adding two lookups of a NoBook by item id.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface INoBookRepository : IRepository<NoBook,int> , IReadOnlyRepository<NoBook , int>
    {
        NoBook FindByItem(int itemId);

        NoBook GetNoBookDetails(int itemId);
    }
}
