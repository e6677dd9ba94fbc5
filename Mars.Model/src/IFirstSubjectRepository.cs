/*
 * FirstSubject repository keyed by int, adding a query for the first subjects tied to one item
 * type id.
 */
using Mars.Infrastructure;
using System.Collections.Generic;

namespace Mars.Model
{
    public interface IFirstSubjectRepository : IRepository<FirstSubject, int>, IReadOnlyRepository<FirstSubject, int>
    {
        IList<FirstSubject> GetSubjectByItemType_Id(int ItemType_id);
    }
}
