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
    }

    public class Item_LikeDTO
    {
    }

    public class LetMeKnowDTO
    {
    }

    public class Item_MailToFriendDTO
    {
        public int Member_Id { get; set; }
        public string MemberToken { get; set; }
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
