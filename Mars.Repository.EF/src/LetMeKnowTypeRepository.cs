/*
 * Reads LetMeKnowType rows for the generic Repository base. The object set is created from the
 * DataContextFactory context on each call, and FindBy matches LetMeKnowType_Id, returning null
 * when the id is absent.
 */
using System.Linq;

using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
    public class LetMeKnowTypeRepository : Repository<LetMeKnowType, int>, ILetMeKnowTypeRepository
    {
        public LetMeKnowTypeRepository(EFUnitOfWork uow) : base(uow) { }

        public override string GetEntitySetName()
        {
            return "LetMeKnowType";
        }

        public override System.Linq.IQueryable<LetMeKnowType> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<LetMeKnowType>();
        }

        public override LetMeKnowType FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.LetMeKnowType_Id == Id);
        }
    }
}
