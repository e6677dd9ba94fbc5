/*
 * Combines the generic repository and read-only repository contracts for Basket entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IBasketRepository : IRepository<Basket, int>, IReadOnlyRepository<Basket, int>
    {
    }
}
