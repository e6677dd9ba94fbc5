/*
 * Finds BonNumber rows by id through an object set on the shared context; an unknown id yields
 * null.
 */
using System.Linq;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
    public class BonNumberRepository : Repository<BonNumber, int>, IBonNumberRepository
    {
        public BonNumberRepository(EFUnitOfWork uow) : base(uow) { }

        public override BonNumber FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.BonNumber_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "BonNumber";
        }

        /// <summary>
        /// A new object set is made on each call, but every one sits on the same stored context.
        /// </summary>
        public override IQueryable<BonNumber> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<BonNumber>();
        }
    }
}
