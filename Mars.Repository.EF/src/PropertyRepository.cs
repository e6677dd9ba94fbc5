/*
 * Repository for PropertyTbl rows, kept in the "PropertyTbl" entity set. FindBy returns the first
 * row whose Property_Id matches, or null if none does.
 */
using System.Linq;
using System.Linq.Expressions;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
	public class PropertyRepository : Repository<PropertyTbl, int>, IPropertyRepository
	{
		public PropertyRepository(EFUnitOfWork uow)
			: base(uow)
		{
		}

		public override string GetEntitySetName()
		{
			return "PropertyTbl";
		}

		public override IQueryable<PropertyTbl> GetObjectSet()
		{
			return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<PropertyTbl>();
		}

		public override PropertyTbl FindBy(int Id)
		{
			return GetObjectSet().FirstOrDefault(it => it.Property_Id == Id);
		}
	}
}
