/*
 * Repository for IODetail rows. GetObjectSet opens a new object set through DataContextFactory.
 * FindBy returns the first row whose IODetail_Id matches, or null if none does.
 */
using System.Linq;
using System.Linq.Expressions;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
	public class IODetailRepository : Repository<IODetail, int>, IIODetailRepository
	{
		public IODetailRepository(EFUnitOfWork uow)
			: base(uow)
		{
		}

		public override string GetEntitySetName()
		{
			return "IODetail";
		}

		public override IQueryable<IODetail> GetObjectSet()
		{
			return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<IODetail>();
		}

		public override IODetail FindBy(int Id)
		{
			return GetObjectSet().FirstOrDefault(it => it.IODetail_Id == Id);
		}
	}
}
