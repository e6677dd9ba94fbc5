/*
 * Combines the generic repository and read-only repository contracts for Contact entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IContactUsRepository : IRepository<Contact, int>, IReadOnlyRepository<Contact, int>
    {
    }
}
