/*
 * Repository for Translator entities that also returns translator summaries from the
 * GetTranslatorInfo model function.
 */
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Mars.Model;
using Mars.Infrastructure;

namespace Mars.Repository.EF
{
    public class TranslatorRepository : Repository<Translator, int>, ITranslatorRepository
    {
        public TranslatorRepository(EFUnitOfWork uow)
            : base(uow)
        {
        }

        public override Translator FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Translator_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "Translator";
        }

        public override IQueryable<Translator> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Translator>();
        }

        /// <summary>
        /// Sends count as the function's only parameter, named "count", and maps each returned row
        /// to vTranslatorInfo.
        /// </summary>
        public IList<vTranslatorInfo> GetTranslatorWithInfoByStoreProcedure(int count)
        {
            var parameter = new ObjectParameter[] {new ObjectParameter("count", count)};
            var result =
                DataContextFactory.Get30BookModelDataContext().ExecuteFunction<vTranslatorInfo>("GetTranslatorInfo",
                                                                                                parameter);
            // ToList reads every row at once. An ObjectResult can be enumerated only once, so the
            // list lets callers iterate over the rows repeatedly.
            return result.ToList();
        }
    }
}
