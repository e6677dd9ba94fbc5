/*
 * PaymentType repository keyed by int, with an added query listing the active payment types.
 */
using Mars.Infrastructure;
using System.Collections.Generic;

namespace Mars.Model
{
    public interface IPaymentTypeRepository : IRepository<PaymentType, int> , IReadOnlyRepository<PaymentType , int>
    {
        List<PaymentType> getActivePaymentType();
    }
}
