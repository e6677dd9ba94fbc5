/*
 * SectionDetail repository keyed by int, adding a query that filters section details by a
 * SectionType value.
 */
using Mars.Infrastructure;
using System.Collections.Generic;

namespace Mars.Model
{
    public interface ISectionDetailRepository : IRepository<SectionDetail, int>, IReadOnlyRepository<SectionDetail, int>
    {
        IList<SectionDetail> GetSectionDetailBySectionType(SectionType sectionType);
    }
}
