/*
 * Combines the generic repository and read-only repository contracts for City entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface ICityRepository : IRepository<City, int>, IReadOnlyRepository<City, int>
    {
    }
}
