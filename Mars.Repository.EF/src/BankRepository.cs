/*
 * Reads Bank rows through an object set on the shared context. FindBy returns null for an unknown
 * id.
 */
using System.Collections.Generic;
using System.Linq;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
    public class BankRepository : Repository<Bank, int>, IBankRepository
    {
        public BankRepository(EFUnitOfWork uow) : base(uow) { }

        public override Bank FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Bank_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "Bank";
        }

        public override IQueryable<Bank> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Bank>();
        }

        /// <summary>
        /// Returns only banks flagged ShowInSite, unsorted; ToList runs the query at once.
        /// </summary>
        public IList<Bank> GetBankList()
        {
            return GetObjectSet().Where(it => it.ShowInSite == true).ToList();
        }
    }
}
