/*
 * Finds Bon rows by id through an object set on the context shared for the current request or
 * thread. It returns null when no Bon has that id.
 */
using System.Linq;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
    public class BonRepository : Repository<Bon, int>, IBonRepository
    {
        public BonRepository(EFUnitOfWork uow) : base(uow) { }

        public override Bon FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Bon_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "Bon";
        }

        public override IQueryable<Bon> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Bon>();
        }
    }
}
