/*
 * Combines the generic repository and read-only repository contracts for SocialType entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface ISocialTypeRepository : IRepository<SocialType, int>, IReadOnlyRepository<SocialType, int>
    {
    }
}
