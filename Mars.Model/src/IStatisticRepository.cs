/*
 * Declares storage for Statistic records keyed by long, plus one aggregate statistics query.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IStatisticRepository : IRepository<Statistic, long>, IReadOnlyRepository<Statistic, long>
    {
        StatisticsResult GetStatistics();
    }
}
