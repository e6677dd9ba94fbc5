/*
 * Combines the generic repository and read-only repository contracts for Province entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IProvinceRepository : IRepository<Province, int>, IReadOnlyRepository<Province, int>
    {
    }
}
