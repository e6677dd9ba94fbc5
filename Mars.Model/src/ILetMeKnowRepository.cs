/*
 * Combines the generic repository and read-only repository contracts for LetMeKnow entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface ILetMeKnowRepository : IRepository<LetMeKnow, int>, IReadOnlyRepository<LetMeKnow, int>
    {
    }
}
