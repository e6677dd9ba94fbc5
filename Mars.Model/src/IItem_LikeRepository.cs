/*
 * Item_Like repository keyed by int, adding a yes/no check that takes an Item_Like.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IItem_LikeRepository : IRepository<Item_Like, int> , IReadOnlyRepository<Item_Like , int>
    {
        bool HasItem_LikeByItem(Item_Like item);
    }
}
