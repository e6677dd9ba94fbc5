/*
 * Repository for SecSubject rows, keyed by SecSubject_Id. One extra query picks second-level
 * subjects by a first subject and an item type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
	public class SecSubjectRepository : Repository<SecSubject, int>, ISecSubjectRepository
	{
		public SecSubjectRepository(EFUnitOfWork uow)
			: base(uow)
		{
		}

		public override string GetEntitySetName()
		{
			return "SecSubject";
		}

		public override IQueryable<SecSubject> GetObjectSet()
		{
			return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<SecSubject>();
		}

		public override SecSubject FindBy(int Id)
		{
			return GetObjectSet().FirstOrDefault(it => it.SecSubject_Id == Id);
		}

		public IList<SecSubject> GetSecSubjectByFirst_IdAndItemType(int itemType_Id, int First_id)
		{
			// The item type id is the first argument and the first-subject id the second. A
			// SecSubject is kept when at least one of its items is shown on the site, belongs to
			// FirstSubject First_id and has type itemType_Id.
			return GetObjectSet().Where(it => it.Items.Any(f => f.ShowInSite == true && f.FirstSubject.FirstSubject_Id == First_id && f.ItemType.ItemType_Id == itemType_Id)).ToList();
		}
	}
}
