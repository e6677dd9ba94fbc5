/*
 * Holds a site member's profile and credentials, plus navigation lists to the rows a member owns,
 * such as favorites, orders, basket lines and friendships. Validate gathers each broken rule into
 * one Notification instead of stopping at the first, so a caller can show them together. Name and
 * Family carry XSSAttack, which is what lets CheckXSSAttack look at them.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// A site member; looked up by id, Email or UserName.
    /// </summary>
    public class Member : BaseEntity<int>, IAggregateRoot
    {
        public int Member_Id { get; set; }

        [XSSAttack]
        public string Name { get; set; }

        public string Email { get; set; }

        public string UserName { get; set; }

        [XSSAttack]
        public string Family { get; set; }

        public string Password { get; set; }

        public string Mobile { get; set; }

        public string Tell { get; set; }

        public string BirthDate { get; set; }

        public string RegisterDate { get; set; }

        public virtual IList<Favorite> Favorites { get; set; }

        public virtual IList<Item_Like> Item_Likes { get; set; }

        public virtual IList<LetMeKnow> LetMeKnows { get; set; }

        public virtual IList<QuoteOfBook> QuoteOfBooks { get; set; }

        public virtual IList<MemberAccount> MemberAccounts { get; set; }

        public virtual IList<MemberFriend> MemberFriends { get; set; }

        /// <summary>
        /// A second MemberFriend list kept apart from MemberFriends; the two are separate
        /// navigation lists over the same entity type.
        /// </summary>
        public virtual IList<MemberFriend> MemberFriendships { get; set; }

        public virtual IList<MemberMakerFav> MemberMakerFavs { get; set; }

        public virtual IList<MemberTranslatorFav> MemberTranslatorFavs { get; set; }

        public virtual IList<MemberWriterFav> MemberWriterFavs { get; set; }

        public virtual IList<Statistic> Statistics { get; set; }

        public virtual IList<IOHeader> IOHeaders { get; set; }

        public virtual IList<OrderItem_Header> OrderItem_Headers { get; set; }

        public virtual IList<Basket> Baskets { get; set; }

        public virtual IList<Item_MailToFriend> Item_MailToFriends { get; set; }

        /// <summary>
        /// A valid e-mail, a user name and a password of at least 6 characters (checked before it is hashed).
        /// </summary>
        public override Notification Validate()
        {
            var res = new Notification();
            // Runs first, so markup errors in Name or Family come before the field errors in the
            // list.
            CheckXSSAttack(res);
            if (string.IsNullOrEmpty(Email) || !Regex.IsMatch(Email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
                res.AddError(new Error { Description = "ایمیل وارد شده معتبر نیست" });
            if (string.IsNullOrEmpty(UserName))
                res.AddError(new Error { Description = "نام کاربری را وارد کنید" });
            // A null or empty password fails here too; "12345" fails and "123456" passes.
            if (string.IsNullOrEmpty(Password) || Password.Length < 6)
                res.AddError(new Error { Description = "رمز عبور باید حداقل 6 کاراکتر باشد" });
            return res;
        }
    }
}
