/*
 * Combines the generic repository and read-only repository contracts for Language entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface ILanguageRepository : IRepository<Language, int>, IReadOnlyRepository<Language, int>
    {
    }
}
