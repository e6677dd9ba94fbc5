/*
 * Combines the generic repository and read-only repository contracts for IODetail entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IIODetailRepository : IRepository<IODetail, int>, IReadOnlyRepository<IODetail, int>
    {
    }
}
