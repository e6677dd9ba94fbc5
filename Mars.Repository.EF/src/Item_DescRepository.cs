/*
 * Repository for Item_Desc rows, keyed by Desc_Id. GetObjectSet opens a new object set through
 * DataContextFactory. FindBy returns the first match, or null if there is none.
 */
using System.Linq;
using System.Linq.Expressions;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
    public class Item_DescRepository : Repository<Item_Desc, int>, IItem_DescRepository
    {
        public Item_DescRepository(EFUnitOfWork uow) : base(uow) { }

        public override string GetEntitySetName()
        {
            return "Item_Desc";
        }

        public override IQueryable<Item_Desc> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Item_Desc>();
        }

        public override Item_Desc FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Desc_Id == Id);
        }
    }
}
