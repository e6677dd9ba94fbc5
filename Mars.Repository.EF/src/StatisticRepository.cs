/*
 * Repository for Statistic entities with a long key. It also reads a summary through the
 * GetStatistics model function.
 */
using System.Data.Objects;
using System.Linq;
using Mars.Model;
using Mars.Infrastructure;

namespace Mars.Repository.EF
{
    public class StatisticRepository : Repository<Statistic, long>, IStatisticRepository
    {
        public StatisticRepository(EFUnitOfWork uow)
            : base(uow)
        {
        }

        /// <summary>
        /// The key is long, to match S_Id.
        /// </summary>
        public override Statistic FindBy(long Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.S_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "Statistic";
        }

        public override IQueryable<Statistic> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Statistic>();
        }


        public StatisticsResult GetStatistics()
        {
            // ExecuteFunction maps each row the function returns to a StatisticsResult. Only the
            // first row is used, and null is returned when there are none.
            var objStatistics =
                DataContextFactory.Get30BookModelDataContext().ExecuteFunction<StatisticsResult>("GetStatistics");
            return objStatistics.FirstOrDefault();
        }
    }
}
