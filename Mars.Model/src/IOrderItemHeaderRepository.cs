/*
 * Combines the generic repository and read-only repository contracts for OrderItem_Header
 * entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IOrderItemHeaderRepository : IRepository<OrderItem_Header, int>, IReadOnlyRepository<OrderItem_Header, int>
    {
    }
}
