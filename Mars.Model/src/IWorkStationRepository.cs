/*
 * WorkStation repository contract, adding a FindBy lookup that takes a short id.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IWorkStationRepository : IRepository<WorkStation, int>, IReadOnlyRepository<WorkStation, int>
    {
        WorkStation FindBy(short id);
    }
}
