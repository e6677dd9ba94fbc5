/*
 * Combines the generic repository and read-only repository contracts for Printing entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IPrintingRepository : IRepository<Printing, int>, IReadOnlyRepository<Printing, int>
    {
    }
}
