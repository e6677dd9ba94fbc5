using System.Collections.Generic;

namespace Mars.Facade
{
    public class ItemDTO
    {
    }

    public class BookViewModel
    {
    }

    public class NoBookViewModel
    {
    }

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

    public class QuoteOfBookDTO
    {
        public int Quote_Id { get; set; }
        public int Member_Id { get; set; }
        public string EncryptMember_Id { get; set; }
    }

    public class FavoriteDTO
    {
        public int Favorite_Id { get; set; }
        public int Item_Id { get; set; }
        public int? Edition_Id { get; set; }
        public string ItemName { get; set; }
        public int? ReadStatus_Id { get; set; }
        public string CreateDate { get; set; }
    }

    public class Item_LikeDTO
    {
        public int Like_Id { get; set; }
        public int Item_Id { get; set; }
        public int Edition_Id { get; set; }
        public string ItemName { get; set; }
        public bool LikedOrNot { get; set; }
    }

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

    public class Item_MailToFriendDTO
    {
        public int Member_Id { get; set; }
        public string MemberToken { get; set; }
        public int Item_Id { get; set; }
        public string FriendName { get; set; }
        public string FriendEmail { get; set; }
    }

    public class SectionDTO
    {
    }

    public class SectionDetailDTO
    {
    }

    public class CategoryDTO
    {
    }

    public class NewsDTO
    {
    }

    public class AdverDTO
    {
    }

    public class WriterDTO
    {
    }

    public class CampaignDTO
    {
    }

    public class RSSDataViewModel
    {
        public string Link { set; get; }
        public string Title { set; get; }
        public string Description { set; get; }
    }
}
