/*
 * Combines the generic repository and read-only repository contracts for SMS entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface ISMSRepository : IRepository<SMS, int>, IReadOnlyRepository<SMS, int>
    {
    }
}
