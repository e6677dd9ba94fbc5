/*
 * Combines the generic repository and read-only repository contracts for News entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface INewsRepository : IRepository<News, int>, IReadOnlyRepository<News, int>
    {
    }
}
