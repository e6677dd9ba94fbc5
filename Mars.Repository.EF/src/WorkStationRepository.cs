/*
 * Repository for WorkStation entities keyed by WorkStation_Id. It is built with a parameterless
 * constructor and offers lookups by both short and int ids.
 */
using System.Linq;
using Mars.Model;

namespace Mars.Repository.EF
{
    public class WorkStationRepository : Repository<WorkStation, int>, IWorkStationRepository
    {
        public WorkStationRepository()
        {
        }

        #region IRepository Members

        /// <summary>
        /// A short argument binds to this method and an int argument binds to the override. Both
        /// run the same query and return null when nothing matches.
        /// </summary>
        public WorkStation FindBy(short id)
        {
            return GetObjectSet().FirstOrDefault(it => it.WorkStation_Id == id);
        }

        public override WorkStation FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.WorkStation_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "WorkStation";
        }

        public override IQueryable<WorkStation> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<WorkStation>();
        }

        #endregion
    }
}
