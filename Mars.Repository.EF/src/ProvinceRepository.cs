using System.Linq;

using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
    /// <summary>
    /// Repository for Province rows; new rows go into the "Province" entity set, and FindBy matches
    /// on Province_Id.
    /// </summary>
    public class ProvinceRepository : Repository<Province, int>, IProvinceRepository
    {
        public ProvinceRepository(EFUnitOfWork uow) : base(uow) { }

        public override string GetEntitySetName()
        {
            return "Province";
        }

        public override System.Linq.IQueryable<Province> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Province>();
        }

        public override Province FindBy(int Id)
        {
            // Returns null when no province has this Province_Id.
            return GetObjectSet().FirstOrDefault(it => it.Province_Id == Id);
        }
    }
}
