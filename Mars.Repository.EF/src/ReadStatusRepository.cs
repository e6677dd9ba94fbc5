using System.Linq;

using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
    /// <summary>
    /// Repository for ReadStatus rows; new rows go into the "ReadStatus" entity set, and FindBy
    /// matches on ReadStatus_Id.
    /// </summary>
    public class ReadStatusRepository : Repository<ReadStatus, int>, IReadStatusRepository
    {
        public ReadStatusRepository(EFUnitOfWork uow) : base(uow) { }

        public override string GetEntitySetName()
        {
            return "ReadStatus";
        }

        public override System.Linq.IQueryable<ReadStatus> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<ReadStatus>();
        }

        public override ReadStatus FindBy(int Id)
        {
            // Returns null when no row has this ReadStatus_Id.
            return GetObjectSet().FirstOrDefault(it => it.ReadStatus_Id == Id);
        }
    }
}
