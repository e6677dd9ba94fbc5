/*
 * Gives access to OrderItem_Header rows through the generic Repository base. The object set comes
 * from the DataContextFactory context, and FindBy matches on OrderHeader_Id, so the id passed in
 * is a header id; no match gives null.
 */
using System.Linq;

using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
    public class OrderItemHeaderRepository : Repository<OrderItem_Header, int>, IOrderItemHeaderRepository
    {
        public OrderItemHeaderRepository(EFUnitOfWork uow) : base(uow) { }

        public override string GetEntitySetName()
        {
            return "OrderItem_Header";
        }

        public override System.Linq.IQueryable<OrderItem_Header> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<OrderItem_Header>();
        }

        public override OrderItem_Header FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.OrderHeader_Id == Id);
        }
    }
}
