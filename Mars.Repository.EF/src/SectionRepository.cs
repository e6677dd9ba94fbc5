/*
 * Repository for Section entities that adds three list queries: sections holding details for given
 * first subjects, non-mobile sections of a category, and sections filtered by name. Each query
 * runs immediately through ToList, and an empty result comes back as an empty list rather than
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mars.Model;
using Mars.Infrastructure;
namespace Mars.Repository.EF
{
    public class SectionRepository : Repository<Section, int>, ISectionRepository
    {
        public SectionRepository(EFUnitOfWork uow)
            : base(uow)
        {
        }


        public override Section FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Section_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "Section";
        }

        public override IQueryable<Section> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Section>();
        }

     
        public IList<Section> GetHomeSections(IList<int> firstSubjectId)
        {
            IList<Section> sections = new List<Section>();
            // A null list means no subject filter and returns every section that has at least one
            // detail. An empty but non-null list matches nothing, because Contains is never true.
            if (firstSubjectId != null)
                sections = GetObjectSet().Where(it => it.SectionDetails.Any(s=> firstSubjectId.Contains(s.Item.FirstSubject.FirstSubject_Id))).ToList();
            else
                sections = GetObjectSet().Where(it => it.SectionDetails.Any()).ToList();
            return sections;
        }


        public IList<Section> GetCategorySections(int CatId)
        {
            IList<Section> sections = new List<Section>();
          // Returns only sections whose category matches CatId and whose IsMobile flag is false.
          sections = GetObjectSet().Where(it => it.Category.Category_Id == CatId && it.Category.IsMobile == false).ToList();
            return sections;
        }


        public IList<Section> GetSectionDetailBySectionName(string sectionName)
        {
            IList<Section> sections = new List<Section>();
            // A null, empty or whitespace name skips the filter and returns every section with any
            // detail. Otherwise, each detail's Section.SectionName is compared with the exact name
            // given.
            if(!string.IsNullOrWhiteSpace(sectionName))
                sections = GetObjectSet().Where(it => it.SectionDetails.Any(s => s.Section.SectionName == sectionName)).ToList();
            else
                sections = GetObjectSet().Where(it => it.SectionDetails.Any()).ToList();
            return sections;
        }
    }
}
