/*
 * Section repository keyed by int, adding three Section list queries: one from a list of
 * first-subject ids, one by section name and one by category id.
 */
using Mars.Infrastructure;
using System.Collections.Generic;

namespace Mars.Model
{
    public interface ISectionRepository : IRepository<Section, int>, IReadOnlyRepository<Section, int>
    {
        IList<Section> GetHomeSections(IList<int> firstSubjectId);
        IList<Section> GetSectionDetailBySectionName(string sectionName);
        IList<Section> GetCategorySections(int CatId);
    }
}
