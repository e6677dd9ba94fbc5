/*
 * Combines the generic repository and read-only repository contracts for EmailBankType entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IEmailBankTypeRepository : IRepository<EmailBankType, int>, IReadOnlyRepository<EmailBankType, int>
    {
    }
}
