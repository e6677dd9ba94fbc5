/*
 * Combines the generic repository and read-only repository contracts for Item_MailToFriend
 * entities.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IItem_MailToFriendRepository : IRepository<Item_MailToFriend, int>, IReadOnlyRepository<Item_MailToFriend, int>
    {
    }
}
