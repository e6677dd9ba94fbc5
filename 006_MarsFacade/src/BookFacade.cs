using System;
using System.Collections.Generic;
using System.Net.Http;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Facade
{
    public class BookFacade : IBookFacade
    {
        private readonly IUnitOfWork _unitOfWork;

        public BookFacade(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        public OperationResult<Tuple<IList<ItemDTO>, int>> GetCategortyListResult(int pageNumber, string categoryName, string sectionName, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, int memberId, out int total)
        {
            throw new NotImplementedException();
        }

        public OperationResult<Tuple<IList<ItemDTO>, int>> GetCategortyList_NewItemsResult(int pageNumber, string categoryName, string sectionName, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, int memberId, out int total)
        {
            throw new NotImplementedException();
        }

        public OperationResult<Tuple<IList<ItemDTO>, int>> GetSubjectSearchResult(int pageNumber, int firstId, int secId, string secName, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, string searchFilter, int memberId, out int total)
        {
            throw new NotImplementedException();
        }

        public OperationResult<Tuple<IList<ItemDTO>, int>> GeItemtSearchResult(int pageNumber, int searchKey, int searchType, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, string searchFilter, int memberId, out int total)
        {
            throw new NotImplementedException();
        }

        public OperationResult<Tuple<IList<ItemDTO>, int>> GetGiftItemtSearchResult(int pageNumber, int searchKey, int searchType, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, string searchFilter, int memberId, out int total)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<ItemDTO>> GetRelatedItem(int recordCount, int Item_Id, int Edition_Id, int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<BookViewModel> GetBookDetailsById(int itemId, int memberId, int editionId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<NoBookViewModel> GetNoBookDetailsById(int itemId, int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<CommentDTO>> GetCommentListByMember(int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult SaveComment(CommentDTO commentDTO)
        {
            throw new NotImplementedException();
        }

        public OperationResult SaveCommentReply(CommentDTO commentDTO)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<CommentDTO>> GetCommentByItem(int item_Id, int currentPage, int recordCount)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<CommentDTO>> GetLastComment(int count)
        {
            throw new NotImplementedException();
        }

        public OperationResult<string> AddToFavoriteList(Favorite favorite)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<FavoriteDTO>> GetFavoriteListByMember(int memberId, ReadStatusEnums readStatus)
        {
            throw new NotImplementedException();
        }

        public OperationResult RemoveFavorite(FavoriteDTO favorite)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<Item_LikeDTO>> GetLikeListByMember(int memberId, bool status)
        {
            throw new NotImplementedException();
        }

        public OperationResult AddToLikeList(Item_Like itemLike)
        {
            throw new NotImplementedException();
        }

        public void AddToLetMeKnowList(LetMeKnow letMeKnow, IList<int> letMeKnowTypes, int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<LetMeKnowDTO>> GetLetMeKnowListByMember(int memberId)
        {
            throw new NotImplementedException();
        }

        public void ShareSocialNetwork(int itemId, int socialTypeId)
        {
            throw new NotImplementedException();
        }

        public OperationResult AddMailToFriend(Item_MailToFriendDTO mailToFriendDTO)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<SectionDTO>> GetHomeSections(int categoryId, int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<SectionDTO>> GetSectionDetailBySectionName(string sectionName, int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<ItemDTO>> GetNewItemByCat(string sectionName, int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<ItemDTO>> GetCalender(string sectionName, int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<ItemDTO>> GetDiscountItems(int minDiscount, int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<SectionDetailDTO>> GetSectionDetailBySectionType(SectionType sectionType, int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<SectionDTO>> GetCategorySections(string catName, int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<int> LikeQuoteOfBook(int quote_Id)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<QuoteOfBookDTO>> GetHomeQuoteOfBook(int take)
        {
            throw new NotImplementedException();
        }

        public OperationResult SaveQuoteOfBook(QuoteOfBookDTO quoteOfBook)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<QuoteOfBookDTO>> GetQuoteOfBookList(int item_Id)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<QuoteOfBookDTO>> GetQuoteOfBookListByMember(int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<Item>> GetItemByHistory()
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<NewsDTO>> GetNews(int count)
        {
            throw new NotImplementedException();
        }

        public OperationResult<NewsDTO> GetNewsById(int newsId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<AdverDTO>> GetAdverByType(int typeId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<ItemDTO>> GetItemMedal(int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<CategoryDTO>> GetFirstSubject(int categoryId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<RSSDataViewModel>> GetNewsFromRSS()
        {
            throw new NotImplementedException();
        }

        public OperationResult<double?> UpdateItemScore(int item_Id, int score)
        {
            throw new NotImplementedException();
        }

        public OperationResult SaveToBasket(List<BasketDTO> basketDTO)
        {
            throw new NotImplementedException();
        }

        public OperationResult SaveToBasket(BasketDTO basketDTO)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<BasketDTO>> UpdateBasket(BasketDTO basketDTO)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<BasketDTO>> RemoveItemFromBasket(int basket_Id, int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult DeleteBasketItems(int memberId)
        {
            throw new NotImplementedException();
        }

        public IList<BasketDTO> GetBasketItemByMemberId(int memberId)
        {
            throw new NotImplementedException();
        }

        public IList<BasketDTO> GetBasketItemByMemberIdForShop(int memberId, int bonNumber_Id)
        {
            throw new NotImplementedException();
        }

        public IList<BasketDTO> GetBasketItemByCookie(List<BasketDTO> basketCookie)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<SendingCostViewModel>> GetSendingType()
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<SendingCostViewModel>> CalculateWeightPriceOfSendingTypes(int distanceType_Id, int totalWeight, decimal totalPrice, int address_Id)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<BankDTO>> GetAllBank()
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<IOHeaderDTO>> GetOrderListByMemberId(int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<string> SaveItemToIOs(IOHeaderDTO ioHeaderDTO)
        {
            throw new NotImplementedException();
        }

        public OperationResult<string> SaveItemToIOsFastRegister(IOHeaderDTO ioHeaderDTO)
        {
            throw new NotImplementedException();
        }

        public OperationResult SaveItemToIOs(EmergencyPayDto model)
        {
            throw new NotImplementedException();
        }

        public BonNumber CheckBonIsFree(int bonNumber_Id, int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<GiftTextDTO>> GetAllGiftText()
        {
            throw new NotImplementedException();
        }

        public OperationResult<int> CalculateStoreQuantity(int itemId, int editionId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<bool> CheckBasketStoreQuantity(int memberId, int address_Id)
        {
            throw new NotImplementedException();
        }

        public OperationResult<bool> CheckBasketStoreQuantityWithoutLogin(IList<BasketDTO> basket)
        {
            throw new NotImplementedException();
        }

        public OperationResult<Tuple<IList<BasketDTO>, decimal, int>> GetBonInfoByBonNumber(string bonNumber, int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult MellatCallBack(int memberId, HttpRequestMessage request)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<WriterDTO>> GetWriters()
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<Banner>> GetActiveBanner(string catName)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<CampaignDTO>> GetActiveCampaign()
        {
            throw new NotImplementedException();
        }

        public OperationResult<Tuple<IList<ItemDTO>, int>> GetCampaignItem(int pageNumber, string campaignName, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, int memberId, out int total)
        {
            throw new NotImplementedException();
        }

        public OperationResult<string> GetCampaignDesc(string campaignName)
        {
            throw new NotImplementedException();
        }

        public OperationResult AddToEmailBank(EmailBank emailBank)
        {
            throw new NotImplementedException();
        }

        public void clearCache()
        {
            throw new NotImplementedException();
        }

        public OperationResult InsertOrderItem(OrderItemDTO orderItemDTO)
        {
            throw new NotImplementedException();
        }

        public void ChangePic()
        {
            throw new NotImplementedException();
        }
    }
}
