/*
 * Repository for PaymentType rows, looked up by PaymentType_Id. It also lists the payment types
 * that are enabled for the site, in priority order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{

    public class PaymentTypeRepository : Repository<PaymentType, int>, IPaymentTypeRepository
    {
        public PaymentTypeRepository(EFUnitOfWork uow) : base(uow) { }

        public override string GetEntitySetName()
        {
            return "PaymentType";
        }

        public override IQueryable<PaymentType> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<PaymentType>();
        }

        public override PaymentType FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.PaymentType_Id == Id);
        }

        public List<PaymentType> getActivePaymentType()
        {
            // Only rows with ShowInSite set are returned, sorted by Priority from lowest to
            // highest. For example, priorities 2, 1 and 3 come back in the order 1, 2, 3.
            return GetObjectSet().Where(it => it.ShowInSite == true).OrderBy(a => a.Priority).ToList();
        }
    }
}
