/*
 * Combines the generic repository and read-only repository contracts for ReadStatus entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IReadStatusRepository : IRepository<ReadStatus, int>, IReadOnlyRepository<ReadStatus, int>
    {
    }
}
