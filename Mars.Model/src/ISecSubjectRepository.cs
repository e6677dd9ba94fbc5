/*
 * SecSubject repository keyed by int, adding a query filtered by both an item type id and a
 * first-subject id.
 */
using Mars.Infrastructure;
using System.Collections.Generic;

namespace Mars.Model
{
    public interface ISecSubjectRepository : IRepository<SecSubject, int>, IReadOnlyRepository<SecSubject, int>
    {
        IList<SecSubject> GetSecSubjectByFirst_IdAndItemType(int itemType_Id, int First_id);
    }
}
