/*
 * Repository for Writer entities that also lists writer summaries through the GetvWriterInfo model
 * function.
 */
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Mars.Model;
using Mars.Infrastructure;

namespace Mars.Repository.EF
{
    public class WriterRepository : Repository<Writer, int>, IWriterRepository
    {
        public WriterRepository(EFUnitOfWork uow)
            : base(uow)
        {
        }

        public override Writer FindBy(int Id)
        {
            // Returns null when no writer has the id.
            return GetObjectSet().FirstOrDefault(it => it.Writer_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "Writer";
        }

        public override IQueryable<Writer> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Writer>();
        }

        /// <summary>
        /// Passes count as the only parameter, named "count", and maps each returned row to
        /// vWriterInfo. ToList materializes the rows because an ObjectResult can be read only once.
        /// </summary>
        public IList<vWriterInfo> GetWriterWithInfoByStoreProcedure(int count)
        {
            var parameter =new ObjectParameter[]
                                {
                                    new ObjectParameter("count", count)
                                };
            var result =DataContextFactory.Get30BookModelDataContext().ExecuteFunction<vWriterInfo>("GetvWriterInfo", parameter);
            return result.ToList();
        }
    }
}
