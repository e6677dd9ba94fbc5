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
        public string Quote { get; set; }
        public int Item_Id { get; set; }
        public int Edition_Id { get; set; }
        public string ItemName { get; set; }
        public string MemberName { get; set; }
        public int LikeCount { get; set; }
        public string CreatePersianDate { get; set; }
        public string CreateTime { get; set; }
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
