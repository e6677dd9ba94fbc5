/*
 * Combines the generic repository and read-only repository contracts for ContentPage entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IContentPageRepository : IRepository<ContentPage, int>, IReadOnlyRepository<ContentPage, int>
    {
    }
}
