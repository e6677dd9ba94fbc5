/*
 * Combines the generic repository and read-only repository contracts for LetMeKnowType entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface ILetMeKnowTypeRepository : IRepository<LetMeKnowType, int>, IReadOnlyRepository<LetMeKnowType, int>
    {
    }
}
