/*
 * Repository for SocialType entities keyed by SocialType_Id. It offers only the base operations:
 * find by id, the entity set name, and a fresh object set from the model context.
 */
using System.Linq;
using Mars.Model;
using Mars.Infrastructure;
namespace Mars.Repository.EF
{
    public class SocialTypeRepository : Repository<SocialType, int>, ISocialTypeRepository
    {
        public SocialTypeRepository(EFUnitOfWork uow)
            : base(uow)
        {
        }


        public override SocialType FindBy(int Id)
        {
            // Returns null when no row has the id.
            return GetObjectSet().FirstOrDefault(it => it.SocialType_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "SocialType";
        }

        public override IQueryable<SocialType> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<SocialType>();
        }
    }
}
