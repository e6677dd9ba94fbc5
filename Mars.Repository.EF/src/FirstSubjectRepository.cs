/*
 * Repository for FirstSubject rows, keyed by FirstSubject_Id. One extra query picks subjects by
 * the items linked to them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
	public class FirstSubjectRepository : Repository<FirstSubject, int>, IFirstSubjectRepository
	{
		public FirstSubjectRepository(EFUnitOfWork uow)
			: base(uow)
		{
		}

		public override string GetEntitySetName()
		{
			return "FirstSubject";
		}

		public override IQueryable<FirstSubject> GetObjectSet()
		{
			return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<FirstSubject>();
		}

		public override FirstSubject FindBy(int Id)
		{
			return GetObjectSet().FirstOrDefault(it => it.FirstSubject_Id == Id);
		}

		public IList<FirstSubject> GetSubjectByItemType_Id(int ItemType_id)
		{
			// A subject is returned only if at least one of its Items is shown on the site and has
			// the given item type. Subjects with no items, or with only hidden items, are left
			// out. The query runs in the store when ToList is called.
			return GetObjectSet().Where(it => it.Items.Any(f => f.ShowInSite == true && f.ItemType.ItemType_Id == ItemType_id)).ToList();
		}
	}
}
