/*
 * Finds Basket rows by id through an object set built on the context shared for the current
 * request or thread. FindBy returns null when no basket has that id.
 */
using System.Linq;
using Mars.Infrastructure;
using Mars.Model;
using Mars.Infrastructure.Helper;

namespace Mars.Repository.EF
{
    public class BasketRepository : Repository<Basket, int>, IBasketRepository
    {
        public BasketRepository(EFUnitOfWork uow) : base(uow) { }

        public override Basket FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Basket_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "Basket";
        }

        public override IQueryable<Basket> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Basket>();
        }
    }
}
