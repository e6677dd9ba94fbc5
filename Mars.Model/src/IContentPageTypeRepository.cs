/*
 * Combines the generic repository and read-only repository contracts for ContentPageType entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IContentPageTypeRepository : IRepository<ContentPageType, int>, IReadOnlyRepository<ContentPageType, int>
    {
    }
}
