/*
 * Defines the operations of the book store facade that the BookFacade partial files implement.
 * They cover catalogue listing and search, comments, member lists such as favourites and likes,
 * home and category sections, book quotes, news and other content, the basket and checkout, and a
 * few maintenance calls. Most methods wrap their data in OperationResult or OperationResult<T>, so
 * failures come back as errors instead of exceptions. A few return void, plain lists or a
 * BonNumber instead and cannot report errors that way.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Facade
{
    public interface IBookFacade
    {
        /// <summary>
        /// Each catalogue listing returns a page of ItemDTO in a tuple with an int, and also writes
        /// a total through the out parameter, so callers must supply a variable for it. The page is
        /// chosen by pageNumber and recordCount.
        /// </summary>
        OperationResult<Tuple<IList<ItemDTO>, int>> GetCategoryListResult(int pageNumber, string categoryName, string sectionName, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, int memberId, out int total);
        OperationResult<Tuple<IList<ItemDTO>, int>> GetCategoryList_NewItemsResult(int pageNumber, string categoryName, string sectionName, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, int memberId, out int total);
        OperationResult<Tuple<IList<ItemDTO>, int>> GetSubjectSearchResult(int pageNumber, int firstId, int secId, string secName, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, string searchFilter, int memberId, out int total);
        OperationResult<Tuple<IList<ItemDTO>, int>> GetItemSearchResult(int pageNumber, int searchKey, int searchType, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, string searchFilter, int memberId, out int total);
        OperationResult<Tuple<IList<ItemDTO>, int>> GetGiftItemSearchResult(int pageNumber, int searchKey, int searchType, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, string searchFilter, int memberId, out int total);
        OperationResult<IList<ItemDTO>> GetRelatedItem(int recordCount, int Item_Id, int Edition_Id, int memberId);
        OperationResult<BookViewModel> GetBookDetailsById(int itemId, int memberId, int editionId);
        OperationResult<NoBookViewModel> GetNoBookDetailsById(int itemId, int memberId);

        /// <summary>
        /// Each of these comment methods is implemented in BookFacade.Member.cs.
        /// </summary>
        OperationResult<IList<CommentDTO>> GetCommentListByMember(int memberId);
        OperationResult SaveComment(CommentDTO commentDTO);
        /// <summary>
        /// A reply takes its item from the parent comment found by CommentParent_Id, not from the
        /// DTO's Item_Id.
        /// </summary>
        OperationResult SaveCommentReply(CommentDTO commentDTO);
        /// <summary>
        /// Every returned comment carries the same TotalCount and its own first-level replies.
        /// </summary>
        OperationResult<IList<CommentDTO>> GetCommentByItem(int item_Id, int currentPage, int recordCount);
        OperationResult<IList<CommentDTO>> GetLastComment(int count);

        /// <summary>
        /// The string result is a message saying whether the item was added or only its read status
        /// was recorded.
        /// </summary>
        OperationResult<string> AddToFavoriteList(Favorite favorite);
        /// <summary>
        /// A readStatus whose number is 0 returns favourites with any status.
        /// </summary>
        OperationResult<IList<FavoriteDTO>> GetFavoriteListByMember(int memberId, ReadStatusEnums readStatus);
        /// <summary>
        /// The favourite is removed only when its Member_Id matches the stored one.
        /// </summary>
        OperationResult RemoveFavorite(FavoriteDTO favorite);
        OperationResult<IList<Item_LikeDTO>> GetLikeListByMember(int memberId, bool status);
        /// <summary>
        /// The item's like or dislike counter is raised, and a second opinion from the same member
        /// on the same item is rejected.
        /// </summary>
        OperationResult AddToLikeList(Item_Like itemLike);
        /// <summary>
        /// This is void, so a missing member or item is skipped with nothing returned to the
        /// caller.
        /// </summary>
        void AddToLetMeKnowList(LetMeKnow letMeKnow, IList<int> letMeKnowTypes, int memberId);
        OperationResult<IList<LetMeKnowDTO>> GetLetMeKnowListByMember(int memberId);
        /// <summary>
        /// This is also void. An unknown item or social type simply means nothing is counted.
        /// </summary>
        void ShareSocialNetwork(int itemId, int socialTypeId);
        OperationResult AddMailToFriend(Item_MailToFriendDTO mailToFriendDTO);

        OperationResult<IList<SectionDTO>> GetHomeSections(int categoryId, int memberId);
        OperationResult<IList<SectionDTO>> GetSectionDetailBySectionName(string sectionName, int memberId);
        OperationResult<IList<ItemDTO>> GetNewItemByCat(string sectionName, int memberId);
        OperationResult<IList<ItemDTO>> GetCalender(string sectionName, int memberId);
        OperationResult<IList<ItemDTO>> GetDiscountItems(int minDiscount, int memberId);
        OperationResult<IList<SectionDetailDTO>> GetSectionDetailBySectionType(SectionType sectionType, int memberId);
        OperationResult<IList<SectionDTO>> GetCategorySections(string catName, int memberId);

        /// <summary>
        /// Returns the like count after the increment.
        /// </summary>
        OperationResult<int> LikeQuoteOfBook(int quote_Id);
        OperationResult<IList<QuoteOfBookDTO>> GetHomeQuoteOfBook(int take);
        OperationResult SaveQuoteOfBook(QuoteOfBookDTO quoteOfBook);
        OperationResult<IList<QuoteOfBookDTO>> GetQuoteOfBookList(int item_Id);
        OperationResult<IList<QuoteOfBookDTO>> GetQuoteOfBookListByMember(int memberId);

        /// <summary>
        /// Returns Item entities rather than DTOs, unlike most of the listings.
        /// </summary>
        OperationResult<IList<Item>> GetItemByHistory();
        OperationResult<IList<NewsDTO>> GetNews(int count);
        OperationResult<NewsDTO> GetNewsById(int newsId);
        OperationResult<IList<AdverDTO>> GetAdverByType(int typeId);
        OperationResult<IList<ItemDTO>> GetItemMedal(int memberId);
        OperationResult<IList<CategoryDTO>> GetFirstSubject(int categoryId);
        OperationResult<IList<RSSDataViewModel>> GetNewsFromRSS();
        /// <summary>
        /// The score comes back as a nullable double inside the result.
        /// </summary>
        OperationResult<double?> UpdateItemScore(int item_Id, int score);

        /// <summary>
        /// These overloads accept either a whole list of basket entries or a single one.
        /// </summary>
        OperationResult SaveToBasket(List<BasketDTO> basketDTO);
        OperationResult SaveToBasket(BasketDTO basketDTO);
        OperationResult<IList<BasketDTO>> UpdateBasket(BasketDTO basketDTO);
        OperationResult<IList<BasketDTO>> RemoveItemFromBasket(int basket_Id, int memberId);
        OperationResult DeleteBasketItems(int memberId);
        /// <summary>
        /// These three basket reads return plain lists without an OperationResult, so they have no
        /// channel for errors.
        /// </summary>
        IList<BasketDTO> GetBasketItemByMemberId(int memberId);
        IList<BasketDTO> GetBasketItemByMemberIdForShop(int memberId, int bonNumber_Id);
        IList<BasketDTO> GetBasketItemByCookie(List<BasketDTO> basketCookie);
        OperationResult<IList<SendingCostViewModel>> GetSendingType();
        OperationResult<IList<SendingCostViewModel>> CalculateWeightPriceOfSendingTypes(int distanceType_Id, int totalWeight, decimal totalPrice, int address_Id);
        OperationResult<IList<BankDTO>> GetAllBank();
        OperationResult<IList<IOHeaderDTO>> GetOrderListByMemberId(int memberId);

        /// <summary>
        /// SaveItemToIOs is overloaded on IOHeaderDTO and EmergencyPayDto. Together with
        /// SaveItemToIOsFastRegister, it returns a string inside the result.
        /// </summary>
        OperationResult<string> SaveItemToIOs(IOHeaderDTO ioHeaderDTO);
        OperationResult<string> SaveItemToIOsFastRegister(IOHeaderDTO ioHeaderDTO);
        OperationResult<string> SaveItemToIOs(EmergencyPayDto model);
        /// <summary>
        /// Returns a BonNumber entity directly instead of a wrapped result.
        /// </summary>
        BonNumber CheckBonIsFree(int bonNumber_Id, int memberId);
        OperationResult<IList<GiftTextDTO>> GetAllGiftText();
        OperationResult<int> CalculateStoreQuantity(int itemId, int editionId);
        OperationResult<bool> CheckBasketStoreQuantity(int memberId, int address_Id);
        OperationResult<bool> CheckBasketStoreQuantityWithoutLogin(IList<BasketDTO> basket);
        OperationResult<Tuple<IList<BasketDTO>, decimal, int>> GetBonInfoByBonNumber(string bonNumber, int memberId);
        /// <summary>
        /// Takes the raw HttpRequestMessage, which is why System.Net.Http is imported here.
        /// </summary>
        OperationResult MellatCallBack(int memberId, HttpRequestMessage request);

        OperationResult<IList<WriterDTO>> GetWriters();
        /// <summary>
        /// Returns Banner entities copied through Fill&lt;Banner&gt; rather than DTOs.
        /// </summary>
        OperationResult<IList<Banner>> GetActiveBanner(string catName);
        OperationResult<IList<CampaignDTO>> GetActiveCampaign();
        OperationResult<Tuple<IList<ItemDTO>, int>> GetCampaignItem(int pageNumber, string campaignName, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, int memberId, out int total);
        OperationResult<string> GetCampaignDesc(string campaignName);
        OperationResult AddToEmailBank(EmailBank emailBank);
        /// <summary>
        /// Empties every entry in MemoryCache.Default, not only the entries this facade added.
        /// </summary>
        void clearCache();
        /// <summary>
        /// Stores one header and one detail line for a requested item and reports no validation
        /// errors.
        /// </summary>
        OperationResult InsertOrderItem(OrderItemDTO orderItemDTO);
        void ChangePic();
    }
}
