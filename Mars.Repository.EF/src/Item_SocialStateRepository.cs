/*
 * Exposes Item_SocialState rows through the generic Repository base. Each query starts from a new
 * object set made by the DataContextFactory context, and FindBy compares against SocialState_Id,
 * giving null when there is no match.
 */
using System.Linq;

using Mars.Infrastructure;
using Mars.Model;
namespace Mars.Repository.EF
{
    public class Item_SocialStateRepository : Repository<Item_SocialState, int>, IItem_SocialStateRepository
    {
        public Item_SocialStateRepository(EFUnitOfWork uow) : base(uow) { }

        public override string GetEntitySetName()
        {
            return "Item_SocialState";
        }

        public override System.Linq.IQueryable<Item_SocialState> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Item_SocialState>();
        }

        public override Item_SocialState FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.SocialState_Id == Id);
        }
    }
}
