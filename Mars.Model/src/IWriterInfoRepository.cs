/*
 * Combines the generic repository and read-only repository contracts for WriterInfo entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IWriterInfoRepository : IRepository<WriterInfo, int>, IReadOnlyRepository<WriterInfo, int>
    {
    }
}
