/*
 * PeriodicDiscount repository keyed by int, adding a query that lists active periodic discounts.
 */
using Mars.Infrastructure;
using System.Collections.Generic;

namespace Mars.Model
{
    public interface IPeriodicDiscountRepository:IRepository<PeriodicDiscount, int> , IReadOnlyRepository<PeriodicDiscount,int>
    {
        List<PeriodicDiscount> GetactiveperiodicDiscounts();
    }
}
