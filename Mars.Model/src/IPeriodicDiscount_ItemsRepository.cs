/*
 * Repository of PeriodicDiscount_Items keyed by int, adding a double discount lookup for an item
 * and edition.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IPeriodicDiscount_ItemsRepository : IRepository<PeriodicDiscount_Items,int> , IReadOnlyRepository<PeriodicDiscount_Items , int>
    {
        double getDiscount(Item item , int Edition_Id);
    }
}
