/*
 * Repository for Language rows. GetObjectSet opens a new object set through DataContextFactory.
 * FindBy returns the first row whose Language_Id matches, or null if none does.
 */
using System.Linq;
using System.Linq.Expressions;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
	public class LanguageRepository : Repository<Language, int>, ILanguageRepository
	{
		public LanguageRepository(EFUnitOfWork uow)
			: base(uow)
		{
		}

		public override string GetEntitySetName()
		{
			return "Language";
		}

		public override IQueryable<Language> GetObjectSet()
		{
			return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Language>();
		}

		public override Language FindBy(int Id)
		{
			return GetObjectSet().FirstOrDefault(it => it.Language_Id == Id);
		}
	}
}
