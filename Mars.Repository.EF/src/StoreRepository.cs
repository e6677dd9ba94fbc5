/*
 * Repository for Store entities keyed by Store_Id. It has an extra short-keyed lookup and is built
 * with a parameterless constructor instead of a unit of work.
 */
using System.Linq;
using Mars.Model;

namespace Mars.Repository.EF
{
    public class StoreRepository : Repository<Store, int>, IStoreRepository
    {
        public StoreRepository()
        {
        }

        public override Store FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Store_Id == Id);
        }

        /// <summary>
        /// Runs the same query as the int overload, widening the short id to int for the
        /// comparison. Callers passing a short argument reach this overload.
        /// </summary>
        public Store FindBy(short id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Store_Id == id);
        }

        public override string GetEntitySetName()
        {
            return "WorkStation";
        }

        public override IQueryable<Store> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Store>();
        }
    }
}
