/*
 * Repository for GiftText rows. GetObjectSet opens a new object set through DataContextFactory.
 * FindBy returns the first row whose GiftText_Id matches, or null if none does.
 */
using System.Linq;
using System.Linq.Expressions;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
	public class GiftTextRepository : Repository<GiftText, int>, IGiftTextRepository
	{
		public GiftTextRepository(EFUnitOfWork uow)
			: base(uow)
		{
		}

		public override string GetEntitySetName()
		{
			return "GiftText";
		}

		public override IQueryable<GiftText> GetObjectSet()
		{
			return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<GiftText>();
		}

		public override GiftText FindBy(int Id)
		{
			return GetObjectSet().FirstOrDefault(it => it.GiftText_Id == Id);
		}
	}
}
