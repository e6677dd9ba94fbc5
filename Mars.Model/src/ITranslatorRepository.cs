/*
 * Declares storage for Translator records keyed by int, plus a query that takes an int count and
 * returns vTranslatorInfo rows.
 */
using Mars.Infrastructure;
using System.Collections.Generic;

namespace Mars.Model
{
    public interface ITranslatorRepository : IRepository<Translator, int>, IReadOnlyRepository<Translator, int>
    {
        IList<vTranslatorInfo> GetTranslatorWithInfoByStoreProcedure(int count);
    }
}
