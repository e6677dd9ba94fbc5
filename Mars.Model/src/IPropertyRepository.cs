/*
 * Combines the generic repository and read-only repository contracts for PropertyTbl entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IPropertyRepository : IRepository<PropertyTbl, int>, IReadOnlyRepository<PropertyTbl, int>
    {
    }
}
