/*
 * Plain property bags for items and the content around them, with no logic of their own. Dates and
 * times travel as preformatted strings rather than DateTime, several scores and counts are
 * nullable, and CommentDTO and CategoryDTO nest lists of their own type to form trees.
 * BookViewModel wraps a BookDetailsResult from Mars.Model instead of copying its fields.
 */
using System.Collections.Generic;
using Mars.Model;

namespace Mars.Facade
{
    /// <summary>
    /// Flat item record; Price and DiscountPrice are whole numbers, while EditionNo, ItemScore,
    /// AdminScore and MedalsCount may carry no value.
    /// </summary>
    public class ItemDTO
    {
        public int Item_Id { get; set; }
        public string ItemName { get; set; }
        public int Edition_Id { get; set; }
        public string Writer { get; set; }
        public string Translator { get; set; }
        public string Maker { get; set; }
        public int Price { get; set; }
        public int DiscountPrice { get; set; }
        public int StoreQuantity { get; set; }
        public int? EditionNo { get; set; }
        public string EditionDate { get; set; }
        public int VisitCount { get; set; }
        public double? ItemScore { get; set; }
        public double? AdminScore { get; set; }
        public int? MedalsCount { get; set; }
        public string Desc { get; set; }
        /// <summary>
        /// IsFavorite and IsLike are plain flags set by whoever fills the DTO; nothing here
        /// computes them.
        /// </summary>
        public bool IsFavorite { get; set; }
        public bool IsLike { get; set; }
    }

    /// <summary>
    /// Pairs a model-level book result with the two flags, so the book's own fields come straight
    /// from BookDetailsResult.
    /// </summary>
    public class BookViewModel
    {
        public BookDetailsResult Book { get; set; }
        public bool IsFavorite { get; set; }
        public bool IsLike { get; set; }
    }

    /// <summary>
    /// DefaultDiscount is a double while SalePrice is an int; Weight and NoBookQuantity may carry
    /// no value.
    /// </summary>
    public class NoBookViewModel
    {
        public int Item_Id { get; set; }
        public string Name { get; set; }
        public int SalePrice { get; set; }
        public double DefaultDiscount { get; set; }
        public string Desc { get; set; }
        public string PicAddr { get; set; }
        public int? Weight { get; set; }
        public int? NoBookQuantity { get; set; }
        public bool IsFavorite { get; set; }
        public bool IsLike { get; set; }
    }

    /// <summary>
    /// Replies holds child comments of this same type, so a thread is a tree built by nesting these
    /// objects.
    /// </summary>
    public class CommentDTO
    {
        public int Comment_Id { get; set; }
        public int CommentParent_Id { get; set; }
        public int Item_Id { get; set; }
        public string ItemName { get; set; }
        public string CommentText { get; set; }
        public string CreateDate { get; set; }
        public string MemberName { get; set; }
        public int TotalCount { get; set; }
        public IList<CommentDTO> Replies { get; set; }
        public int Member_Id { get; set; }
        public string EncryptMember_Id { get; set; }
    }

    /// <summary>
    /// The creation moment is split into two strings, CreatePersianDate and CreateTime.
    /// </summary>
    public class QuoteOfBookDTO
    {
        public int Quote_Id { get; set; }
        public int Member_Id { get; set; }
        public string EncryptMember_Id { get; set; }
        public string Quote { get; set; }
        public int Item_Id { get; set; }
        public int Edition_Id { get; set; }
        public string ItemName { get; set; }
        public string MemberName { get; set; }
        public int LikeCount { get; set; }
        public string CreatePersianDate { get; set; }
        public string CreateTime { get; set; }
    }

    /// <summary>
    /// Edition_Id and ReadStatus_Id are nullable, so a favourite need not name an edition or a read
    /// status.
    /// </summary>
    public class FavoriteDTO
    {
        public int Favorite_Id { get; set; }
        public int Member_Id { get; set; }
        public int Item_Id { get; set; }
        public int? Edition_Id { get; set; }
        public string ItemName { get; set; }
        public int? ReadStatus_Id { get; set; }
        public string CreateDate { get; set; }
    }

    /// <summary>
    /// LikedOrNot carries the like state as a bool beside the like's own id.
    /// </summary>
    public class Item_LikeDTO
    {
        public int Like_Id { get; set; }
        public int Item_Id { get; set; }
        public int Edition_Id { get; set; }
        public string ItemName { get; set; }
        public bool LikedOrNot { get; set; }
    }

    /// <summary>
    /// Reported is a bool and RegisterDate a string.
    /// </summary>
    public class LetMeKnowDTO
    {
        public int LetMeKnow_Id { get; set; }
        public int Item_Id { get; set; }
        public int Edition_Id { get; set; }
        public string ItemName { get; set; }
        public string LetMeKnowTypeTitle { get; set; }
        public string RegisterDate { get; set; }
        public bool Reported { get; set; }
    }

    /// <summary>
    /// Carries both Member_Id and MemberToken for the sender, plus the friend's name and e-mail
    /// address.
    /// </summary>
    public class Item_MailToFriendDTO
    {
        public int Member_Id { get; set; }
        public string MemberToken { get; set; }
        public int Item_Id { get; set; }
        public string FriendName { get; set; }
        public string FriendEmail { get; set; }
    }

    /// <summary>
    /// Items nests full ItemDTO records under one section.
    /// </summary>
    public class SectionDTO
    {
        public int Section_Id { get; set; }
        public string SectionName { get; set; }
        public IList<ItemDTO> Items { get; set; }
    }

    /// <summary>
    /// Inherits every ItemDTO field and adds only SectionDetail_Id, so it can be used wherever an
    /// ItemDTO is expected.
    /// </summary>
    public class SectionDetailDTO : ItemDTO
    {
        public int SectionDetail_Id { get; set; }
    }

    /// <summary>
    /// Children nests categories of the same type, so a category list can form a tree of any depth.
    /// </summary>
    public class CategoryDTO
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public IList<CategoryDTO> Children { get; set; }
    }

    /// <summary>
    /// Carries both Title and NewsTitle, and separate small and large picture addresses.
    /// </summary>
    public class NewsDTO
    {
        public int News_Id { get; set; }
        public string Title { get; set; }
        public string NewsTitle { get; set; }
        public string Abstract { get; set; }
        public string pDate { get; set; }
        public string pTime { get; set; }
        public string SmallPicAddr { get; set; }
        public string LargePicAddr { get; set; }
        public string SourceLink { get; set; }
    }

    /// <summary>
    /// Priority is nullable, so an advert may carry no ordering value.
    /// </summary>
    public class AdverDTO
    {
        public int Adver_Id { get; set; }
        public string Title { get; set; }
        public string PicAddr { get; set; }
        public string Link { get; set; }
        public int? Priority { get; set; }
    }

    public class WriterDTO
    {
        public int Writer_Id { get; set; }
        public string Name { get; set; }
        public string bio { get; set; }
        public string WriterImage { get; set; }
        public int bookQuantity { get; set; }
    }

    /// <summary>
    /// Start and finish are each split into a date string and a time string.
    /// </summary>
    public class CampaignDTO
    {
        public int Campaign_Id { get; set; }
        public string CampaignTitle { get; set; }
        public string StartDate { get; set; }
        public string StartTime { get; set; }
        public string FinishDate { get; set; }
        public string FinishTime { get; set; }
    }

    /// <summary>
    /// Link, Title and Description are the three text fields of one RSS entry.
    /// </summary>
    public class RSSDataViewModel
    {
        public string Link { set; get; }
        public string Title { set; get; }
        public string Description { set; get; }
    }
}
