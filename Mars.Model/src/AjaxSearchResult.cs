/*
 * Defines two int-keyed aggregate-root entities. The first is a search-hit row that builds its
 * image path from its item and edition ids and the global settings in Static. The second is an
 * item record holding names, scores, counters and related entities. Each class derives one string
 * on read: ImageUrl or NameWithoutMakerName. Neither result is cached, so every read computes it
 * again.
 */
using System.Collections.Generic;
using Mars.Infrastructure;
using Helper = Mars.Infrastructure.Helper;

namespace Mars.Model
{
    /// <summary>
    /// A search hit row; ImageUrl is derived from the item and edition ids.
    /// </summary>
    public class AjaxSearchResult : BaseEntity<int>, IAggregateRoot
    {
        /// <summary>
        /// Item_Id and Edition_Id together form the image file name, so changing either one changes
        /// ImageUrl.
        /// </summary>
        public int Item_Id { get; set; }

        public int Edition_Id { get; set; }

        public string ItemName { get; set; }

        /// <summary>
        /// Path pattern is {ItemPicFolder}/material/{Item_Id}-{Edition_Id}.jpg, e.g. item 12
        /// edition 3 gives ".../material/12-3.jpg".
        /// </summary>
        public string ImageUrl
        {
            get
            {
                // When watermarking is on, the URL comes from the stamping helper, and this runs
                // on every read of the property.
                if (Static.HasWaterMark == "1")
                    return Helper.General.SaveImageItemByStamp(Static.ItemPicFolder + "/material/" + $"{Item_Id}-{Edition_Id}.jpg", Item_Id.ToString(), "0");
                // This plain path is returned for any HasWaterMark value other than "1", including
                // null, and no stamping helper is called.
                return Static.ItemPicFolder + "/material/" + $"{Item_Id}-{Edition_Id}.jpg";
            }
        }

        /// <summary>
        /// No property is checked; callers always receive null here.
        /// </summary>
        public override Notification Validate()
        {
            return null;
        }
    }

    public class Item : BaseEntity<int>, IAggregateRoot
    {
        public int Item_Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Removes the last parenthesised part of Name, e.g. "Book (Maker)" becomes "Book ". The
        /// space before it stays.
        /// </summary>
        public string NameWithoutMakerName
        {
            get
            {
                string makername = "";
                // A null Name also throws inside this try, so the property then returns null. A
                // '(' at index 0 with no ')' gives length 0 and an empty match, so Name is also
                // returned unchanged.
                try
                {
                    // Substring throws when there is no '(' or ')' or when ')' comes before '(';
                    // the catch then leaves Name unchanged.
                    makername = Name.Substring(Name.LastIndexOf('('), (Name.LastIndexOf(')') - Name.LastIndexOf('(')) + 1);
                }
                catch
                {
                    makername = "";
                }
                // Replace removes every occurrence of the matched part, not only the last one,
                // e.g. "A (X) B (X)" gives "A  B ".
                if(!string.IsNullOrEmpty(makername))
                   return Name.Replace(makername, "");
                return Name;
            }
        }

        public string OrginalName { get; set; }

        public string ISBN { get; set; }

        public string WithoutSpace { get; set; }

        public bool Periodic { get; set; }

        public int AdminScore { get; set; }

        public int? ShowCounter { get; set; }

        public bool? ShowInSite { get; set; }

        public int? ScoreCount { get; set; }

        public int? ScoreSum { get; set; }

        /// <summary>
        /// ItemScore is stored as given; this class never computes it from ScoreSum and ScoreCount.
        /// </summary>
        public double? ItemScore { get; set; }

        public int? CountOfSale { get; set; }

        public int? CountOfLike { get; set; }

        public int? CountOfDislike { get; set; }

        public int? CountOfWish { get; set; }

        public int? CountOfRead { get; set; }

        public bool? SignatureCelebration { get; set; }

        /// <summary>
        /// No constructor or initializer sets this or the other collections, so each stays null
        /// until something assigns it.
        /// </summary>
        public virtual IList<Edition> Editions { get; set; }

        public virtual FirstSubject FirstSubject { get; set; }

        public virtual Language Language { get; set; }

        public virtual Maker Maker { get; set; }

        public virtual Writer Writer { get; set; }

        public virtual SecSubject SecSubject { get; set; }

        public virtual NoBook NoBook { get; set; }

        public virtual Translator Translator { get; set; }

        public virtual IList<ItemRelatedFile> ItemRelatedFiles { get; set; }

        public virtual IList<QuoteOfBook> QuoteOfBooks { get; set; }

        public virtual IList<Comment> Comments { get; set; }

        public virtual IList<ItemRelatedLink> ItemRelatedLinks { get; set; }

        public virtual IList<Item_Desc> Item_Descs { get; set; }

        public virtual IList<LetMeKnow> LetMeKnows { get; set; }

        public virtual IList<Item_KeyWord> Item_KeyWords{ get; set; }

        public virtual IList<Dependency> Dependencys { get; set; }

        public virtual IList<Item_MailToFriend> Item_MailToFriends { get; set; }

        public virtual IList<Item_SocialState> Item_SocialStates { get; set; }

        public virtual ItemType ItemType { get; set; }

        public virtual IList<StoreQuantity> StoreQuantitys { get; set; }

        public virtual IList<SectionDetail> SectionDetails { get; set; }

        public virtual IList<Item_Medal> Item_Medals { get; set; }

        public virtual IList<Favorite> Favorites { get; set; }

        public virtual IList<Item_Like> Item_Likes { get; set; }

        public virtual IList<Basket> Baskets { get; set; }

        public virtual IList<Bon_Item> Bon_Items { get; set; }

        public virtual IList<Item_Station> Item_Stations { get; set; }

        public virtual IList<IODetail> IODetails { get; set; }

        public virtual IList<CampaignDetail> CampaignDetails { get; set; }

        public virtual IList<PeriodicDiscount_Items> PeriodicDiscount_Items { get; set; }

        public virtual IList<OrderItem_Detail> OrderItem_Detail { get; set; }

        public virtual IList<Item_Property> Item_Properties { get; set; }

        /// <summary>
        /// MaxEdition_Id is a separate stored value; nothing here derives it from Editions or keeps
        /// the two in step.
        /// </summary>
        public int? MaxEdition_Id { get; set; }

        public string Illustrator { get; set; }

        /// <summary>
        /// Like AjaxSearchResult.Validate, this checks nothing and always returns null.
        /// </summary>
        public override Notification Validate()
        {
            return null;
        }
    }
}
