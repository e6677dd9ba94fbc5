using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// A site member; looked up by id, Email or UserName.
    /// </summary>
    public class Member : BaseEntity<int>, IAggregateRoot
    {
        public int Member_Id { get; set; }

        public string Name { get; set; }

        public string Email { get; set; }

        public string UserName { get; set; }

        public virtual IList<Favorite> Favorites { get; set; }

        public virtual IList<Item_Like> Item_Likes { get; set; }

        public virtual IList<LetMeKnow> LetMeKnows { get; set; }

        public virtual IList<QuoteOfBook> QuoteOfBooks { get; set; }

        public virtual IList<MemberAccount> MemberAccounts { get; set; }

        public virtual IList<MemberFriend> MemberFriends { get; set; }

        public virtual IList<MemberFriend> MemberFriendships { get; set; }

        public virtual IList<MemberMakerFav> MemberMakerFavs { get; set; }

        public virtual IList<MemberTranslatorFav> MemberTranslatorFavs { get; set; }

        public virtual IList<MemberWriterFav> MemberWriterFavs { get; set; }

        public virtual IList<Statistic> Statistics { get; set; }

        public virtual IList<IOHeader> IOHeaders { get; set; }

        public virtual IList<OrderItem_Header> OrderItem_Headers { get; set; }

        public virtual IList<Basket> Baskets { get; set; }

        public virtual IList<Item_MailToFriend> Item_MailToFriends { get; set; }
    }
}
