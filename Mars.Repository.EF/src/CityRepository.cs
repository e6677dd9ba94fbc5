/*
 * Repository for cities: FindBy matches City_Id on a new object set from the shared data context
 * and returns null when no city has that id.
 */
#region

using System.Linq;
using Mars.Model;

#endregion

namespace Mars.Repository.EF
{
    public class CityRepository : Repository<City, int>, ICityRepository
    {
        public CityRepository(EFUnitOfWork uow) : base(uow) { }

        public override City FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.City_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "City";
        }

        public override IQueryable<City> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<City>();
        }
    }
}
