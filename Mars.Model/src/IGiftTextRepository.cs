/*
 * Combines the generic repository and read-only repository contracts for GiftText entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IGiftTextRepository : IRepository<GiftText, int>, IReadOnlyRepository<GiftText, int>
    {
    }
}
