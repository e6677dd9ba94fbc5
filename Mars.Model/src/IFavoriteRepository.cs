/*
 * Favorite repository keyed by int, adding a yes/no check that takes a Favorite.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IFavoriteRepository : IRepository<Favorite, int> , IReadOnlyRepository<Favorite , int>
    {
        bool ExistFavorite(Favorite favorit);
    }
}
