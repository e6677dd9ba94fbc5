/*
 * Repository for WriterInfo entities keyed by WriterInfo_Id. It provides only the base lookups
 * over a fresh object set from the model context.
 */
using System.Linq;
using Mars.Model;

namespace Mars.Repository.EF
{
    public class WriterInfoRepository : Repository<WriterInfo, int>, IWriterInfoRepository
    {
        public WriterInfoRepository(EFUnitOfWork uow)
            : base(uow)
        {
        }

        public override WriterInfo FindBy(int Id)
        {
            // Where followed by FirstOrDefault gives the same result as the predicate overload,
            // and returns null when no row matches.
            return GetObjectSet().Where(it => it.WriterInfo_Id == Id).FirstOrDefault();
        }

        public override string GetEntitySetName()
        {
            return "WriterInfo";
        }

        public override IQueryable<WriterInfo> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<WriterInfo>();
        }
    }
}
