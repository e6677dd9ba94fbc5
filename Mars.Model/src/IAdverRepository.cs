/*
 * Adver repository keyed by int, adding queries for active entries by an int type id or by a
 * category name.
 */
using System.Collections.Generic;
using Mars.Infrastructure;


namespace Mars.Model
{
    public interface IAdverRepository : IRepository<Adver, int> , IReadOnlyRepository<Adver, int>
    {
        List<Adver> GetActiveAdver(int typeid);
        List<Adver> GetActiveAdverBycat(string catName);
    }
}
