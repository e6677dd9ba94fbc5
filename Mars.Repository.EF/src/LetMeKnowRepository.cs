/*
 * Reads LetMeKnow rows for the generic Repository base. The object set comes from the
 * DataContextFactory context, and FindBy takes the first row whose LetMeKnow_Id equals the
 * argument, or null.
 */
using System.Linq;

using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
    public class LetMeKnowRepository : Repository<LetMeKnow, int>, ILetMeKnowRepository
    {
        public LetMeKnowRepository(EFUnitOfWork uow) : base(uow) { }

        public override string GetEntitySetName()
        {
            return "LetMeKnow";
        }

        public override System.Linq.IQueryable<LetMeKnow> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<LetMeKnow>();
        }

        public override LetMeKnow FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.LetMeKnow_Id == Id);
        }
    }
}
