/*
 * Repository for favorites keyed by Favorite_Id, plus a check for whether a member has already
 * marked an item as favorite.
 */
#region

using System.Linq;
using Mars.Model;

#endregion

namespace Mars.Repository.EF
{
    public class FavoriteRepository : Repository<Favorite, int>, IFavoriteRepository
    {
        public FavoriteRepository(EFUnitOfWork uow) : base(uow) { }

        public override Favorite FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Favorite_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "Favorite";
        }

        public override IQueryable<Favorite> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Favorite>();
        }

        public bool ExistFavorite(Favorite favorit)
        {
            // Reads the member and item ids through the favorite's Member and Item properties, so
            // both must be set before the call. The check runs as one Any query in the database.
            return GetObjectSet().Any(it => it.Member.Member_Id == favorit.Member.Member_Id && it.Item.Item_Id == favorit.Item.Item_Id);
        }
    }
}
