/*
 * Repository for SectionDetail entities keyed by SectionDetail_Id. It adds a lookup of the details
 * whose Section id equals a SectionType value.
 */
using System.Collections.Generic;
using System.Linq;
using Mars.Model;
using Mars.Infrastructure;

namespace Mars.Repository.EF
{
    public class SectionDetailRepository : Repository<SectionDetail, int>, ISectionDetailRepository
    {
        public SectionDetailRepository(EFUnitOfWork uow)
            : base(uow)
        {
        }


        public override SectionDetail FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.SectionDetail_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "SectionDetail";
        }

        public override IQueryable<SectionDetail> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<SectionDetail>();
        }


        public IList<SectionDetail> GetSectionDetailBySectionType(SectionType sectionType)
        {
            // The enum is cast to its integer and compared with Section_Id, so each SectionType
            // member's number must match a Section row's id. For example, a member valued 3
            // returns the details of section 3. ToList runs the query at once.
            return GetObjectSet().Where(it => it.Section.Section_Id == (int) sectionType).ToList();
        }
    }
}
