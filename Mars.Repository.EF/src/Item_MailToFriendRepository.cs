/*
 * Gives data access to Item_MailToFriend rows on top of the generic Repository base. The object
 * set is created from the context DataContextFactory returns, and FindBy matches on Friend_Id,
 * returning null when no row has that id.
 */
using System.Linq;

using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
    public class Item_MailToFriendRepository : Repository<Item_MailToFriend, int>, IItem_MailToFriendRepository
    {
        public Item_MailToFriendRepository(EFUnitOfWork uow) : base(uow) { }

        public override string GetEntitySetName()
        {
            return "Item_MailToFriend";
        }

        public override System.Linq.IQueryable<Item_MailToFriend> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Item_MailToFriend>();
        }

        public override Item_MailToFriend FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Friend_Id == Id);
        }
    }
}
