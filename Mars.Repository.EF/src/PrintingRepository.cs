/*
 * Repository for Printing rows. GetObjectSet opens a new object set through DataContextFactory.
 * FindBy returns the first row whose Printing_Id matches, or null if none does.
 */
using System.Linq;
using System.Linq.Expressions;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
	public class PrintingRepository : Repository<Printing, int>, IPrintingRepository
	{
		public PrintingRepository(EFUnitOfWork uow)
			: base(uow)
		{
		}

		public override string GetEntitySetName()
		{
			return "Printing";
		}

		public override IQueryable<Printing> GetObjectSet()
		{
			return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Printing>();
		}

		public override Printing FindBy(int Id)
		{
			return GetObjectSet().FirstOrDefault(it => it.Printing_Id == Id);
		}
	}
}
