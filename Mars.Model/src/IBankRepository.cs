/*
 * Bank repository keyed by int, adding a call that returns the bank list.
 */
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IBankRepository : IRepository<Bank, int>, IReadOnlyRepository<Bank, int>
    {
        IList<Bank> GetBankList();
    }
}
