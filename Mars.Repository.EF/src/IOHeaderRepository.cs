/*
 * Repository for IOHeader rows. Headers can be found by id, by ResCode or by RefCode, and one
 * method reports the highest IOHeader_Id in the table.
 */
using System.Linq.Expressions;
using Mars.Infrastructure;
using Mars.Model;
using System.Linq;

namespace Mars.Repository.EF
{
	public class IOHeaderRepository : Repository<IOHeader, int>, IIOHeaderRepository
	{
		public IOHeaderRepository(EFUnitOfWork uow)
			: base(uow)
		{
		}

		public override string GetEntitySetName()
		{
			return "IOHeader";
		}

		public override IQueryable<IOHeader> GetObjectSet()
		{
			return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<IOHeader>();
		}

		public override IOHeader FindBy(int Id)
		{
			return GetObjectSet().FirstOrDefault(it => it.IOHeader_Id == Id);
		}

		public IOHeader GetIOHeaderByResCode(string resCode)
		{
			// The rows are sorted by IOHeader_Id, highest first, before the filter. So if several
			// headers share a ResCode, the one with the highest id is returned.
			return this.GetObjectSet().OrderByDescending(it => it.IOHeader_Id).FirstOrDefault(it => it.ResCode == resCode);
		}

		public IOHeader GetIOHeaderByRefCode(string refCode)
		{
			// There is no ordering here. If RefCodes are duplicated, the store decides which
			// matching row comes back.
			return this.GetObjectSet().FirstOrDefault(it => it.RefCode == refCode);
		}

		public int GetLastIoHeader_Id()
		{
			// The count is checked first so that an empty table returns 0. For example, with ids
			// 3, 7 and 5 the count is 3 and the method returns 7. This takes two trips to the
			// store.
			var CountIoHeader = GetObjectSet().Count();
			if (CountIoHeader > 0)
				return GetObjectSet().OrderByDescending(it => it.IOHeader_Id).FirstOrDefault().IOHeader_Id;
			else
				return 0;
		}
	}
}
