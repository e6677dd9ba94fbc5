/*
 * Repository for Region rows. GetObjectSet opens a new object set through DataContextFactory.
 * FindBy returns the first row whose Region_Id matches, or null if none does.
 */
using System.Linq;
using System.Linq.Expressions;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
	public class RegionRepository : Repository<Region, int>, IRegionRepository
	{
		public RegionRepository(EFUnitOfWork uow)
			: base(uow)
		{
		}

		public override string GetEntitySetName()
		{
			return "Region";
		}

		public override IQueryable<Region> GetObjectSet()
		{
			return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Region>();
		}

		public override Region FindBy(int Id)
		{
			return GetObjectSet().FirstOrDefault(it => it.Region_Id == Id);
		}
	}
}
