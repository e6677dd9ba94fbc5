/*
 * Item repository keyed by int, and the widest query contract in the model. Beyond the inherited
 * contracts, it declares plain listing and counting of items, many paged search and listing
 * methods, and subject and category tree queries. It also declares related-item and book-detail
 * lookups and yes/no checks for items under a subject. Most paged methods share one parameter
 * shape: a page number, a record count, a sort field name with a bool order, two bool filters
 * named for inventory and medals, and an out count.
 */
using Mars.Infrastructure;
using System.Collections.Generic;

namespace Mars.Model
{
    public interface IItemRepository : IRepository<Item, int> , IReadOnlyRepository<Item , int>
    {
        IList<Item> GetAllItem();
        /// <summary>
        /// Overload of the parameterless GetAllItem that takes an offset and a take count, so
        /// callers can read a slice; GetCountItems gives a total to page against.
        /// </summary>
        IList<Item> GetAllItem(int offset, int takes);
        int GetCountItems();
        /// <summary>
        /// countResult is an out parameter, so every implementation must assign it on each return
        /// path and callers need not initialise it. StartPrice and EndPrice are int?, so either
        /// bound can be passed as null.
        /// </summary>
        IList<SiteSearchNormalResult> GetSearchResultByStoreProcedure(int pageNumber
            , string txtSearch
            , int typeList
            , int recordCount
            , string sortType
            , bool sortOrder
            , bool withInventoryOnly
            , bool withMedalsOnly
            , string searchFilter
            , int Item_type_Id
            , int Subject
            , int SecSubject
            , int? StartPrice
            , int? EndPrice
            , int Maker_Id
            , int Store_Id
            , out int countResult
            , string catName);

        /// <summary>
        /// Takes only a count and the search text, with no paging, sort or out count, and returns
        /// AjaxSearchResult rows rather than SiteSearchNormalResult.
        /// </summary>
        IList<AjaxSearchResult> GetAjaxSearchResultByFuncation(int count, string txtSearch);

        /// <summary>
        /// Adds per-field criteria to the plain search. Publish dates arrive as strings, and it
        /// takes two nullable price pairs: Item_FromPrice/Item_ToPrice and StartPrice/EndPrice.
        /// </summary>
        IList<SiteSearchNormalResult> GetProSearchResultByStoreProcedure
          (int pageNumber
            , bool exactItemName
            , string Item_Name
            , int Item_Type
            , string Item_Subject
            , string Item_Translator
            , string Item_Maker
            , int Item_Language
            , int? Item_FromPrice
            , int? Item_ToPrice
            , string Item_FromPublishDate
            , string Item_ToPublishDate
            , string Item_Writer
            , int typeList
            , int recordCount
            , string sortType
            , bool sortOrder
            , bool withInventoryOnly
            , bool withMedalsOnly
            , string searchFilter
            , int Item_type_Id
            , int Subject
            , int SecSubject
            , int? StartPrice
            , int? EndPrice
            , int Maker_Id
            , int Store_Id
            , out int countResult
            , string catName);

        /// <summary>
        /// Keeps the shared paging, sorting and filter parameters but returns ItemResult rows, not
        /// SiteSearchNormalResult.
        /// </summary>
        IList<ItemResult> GetTopVisitResultByStoreProcedure(int pageNumber
            , int typeList
            , int recordCount
            , string sortType
            , bool sortOrder
            , bool withInventoryOnly
            , bool withMedalsOnly
            , out int countResult);

        /// <summary>
        /// Like GetAutoTopSaleItemResultByStoreProcedure, this takes only typeList and recordCount,
        /// with no page number, sort arguments or out count.
        /// </summary>
        IList<ItemResult> GetAutoNewItemResultByStoreProcedure(int typeList, int recordCount);

        IList<ItemResult> GetAutoTopSaleItemResultByStoreProcedure(int typeList, int recordCount);

        /// <summary>
        /// Takes both a section id and a section name alongside the category id.
        /// </summary>
        IList<ItemResult> GetCategoryListByStoreProcedure(int pageNumber
            , int categoryId
            , int sectionId
            , string sectionName
            , int recordCount
            , string sortType
            , bool sortOrder
            , bool withInventoryOnly
            , bool withMedalsOnly
            , out int countResult);

        /// <summary>
        /// Scoped to one member by member_Id, with readStatus as an extra int argument.
        /// </summary>
        IList<ItemResult> GetFavoritListByStoreProcedure(int pageNumber
            , int member_Id
            , int readStatus
            , int recordCount
            , string sortType
            , bool sortOrder
            , bool withInventoryOnly
            , bool withMedalsOnly
            , out int countResult);

        IList<ItemResult> GetCategoryList_NewItemsByStoreProcedure(int pageNumber
            , int categoryId
            , int recordCount
            , string sortType
            , bool sortOrder
            , bool withInventoryOnly
            , bool withMedalsOnly
            , out int countResult);

        IList<ItemResult> GetCategoryList_TopSaleItemsByStoreProcedure(int pageNumber
            , int categoryId
            , int recordCount
            , string sortType
            , bool sortOrder
            , bool withInventoryOnly
            , bool withMedalsOnly
            , out int countResult);

        IList<SiteSearchNormalResult> GetSubjectSearchResultByStoreProcedure(int pageNumber
            , int firstId
            , int secId
            , int recordCount
            , string sortType
            , bool sortOrder
             , bool withInventoryOnly
             , bool withMedalsOnly
             , string searchFilter, out int countResult);

        IList<SiteSearchNormalResult> GetItemSearchResultByStoreProcedure(int pageNumber
            , int id
            , int typeList
            , int recordCount
            , string sortType
            , bool sortOrder
             , bool withInventoryOnly
             , bool withMedalsOnly
             , string searchFilter, out int countResult);

        /// <summary>
        /// Every criterion here is an int; GetParametricSearchProResultByStoreProcedure takes the
        /// same kinds of ids as strings.
        /// </summary>
        IList<SiteSearchNormalResult> GetParametricSearchResultByStoreProcedure(int pageNumber, int typeList, int recordCount, string sortType
            , bool sortOrder, bool withInventoryOnly
             , bool withMedalsOnly, int ItemType_Id, int firsSubject_Id, int midSubject_Id, int secSubject_Id, int Maker_Id
            , int Cat_Id, int Store_Id, out int countResult);

        /// <summary>
        /// Ids arrive as strings here, not ints, while Store_Id stays an int; the free-text
        /// criteria come in through searchBy and txtSearch.
        /// </summary>
        IList<SiteSearchNormalResult> GetParametricSearchProResultByStoreProcedure
            (int pageNumber, int typeList, int recordCount, string sortType
            , bool sortOrder, bool withInventoryOnly
             , bool withMedalsOnly
            , string ItemType_Id
            , string catId
            , string firsSubject_Id
            , string midSubject_Id
            , string secSubject_Id
            , string Maker_Id
            , string WriterId
            , string TranslatorId
            , string searchBy
            , string txtSearch
            , int Store_Id
            , out int countResult);



        IList<SiteSearchNormalResult> GetGiftItemSearchResultByStoreProcedure(int pageNumber
            , int id
            , int typeList
            , int recordCount
            , string sortType
            , bool sortOrder
            , bool withInventoryOnly
            , bool withMedalsOnly
            , string searchFilter, out int countResult);

        /// <summary>
        /// Unpaged: takes recordCount with both the item id and the edition id, and has no out
        /// count.
        /// </summary>
        IList<SiteSearchRelatedBookResult> GetRelatedItemResultByStoreProcedure(int recordCount, int Item_Id, int Edition_Id);

        /// <summary>
        /// The second argument is a member id, unlike IEditionRepository.GetBookDetails, whose
        /// second argument is an edition id.
        /// </summary>
        BookDetailsResult GetBookDetails(int itemId, int memberId);

        IList<CategoryFirstSecondSubjectListResult> GetFirstSubject(int categoryId);

        IList<GetFirstByCat_Result> GetFirstSubjectByCat(int categoryId);

        /// <summary>
        /// Needs both the category id and the first-subject id.
        /// </summary>
        IList<GetSecondSubjectListByFirst_Result> GetSecondSubjectListByFirst(int categoryId, int FirstId);

        /// <summary>
        /// currentDate and currentTime are passed as strings, so caller and implementation must
        /// agree on their format.
        /// </summary>
        IList<ItemResult> GetDiscountItems(int pageNumber, int mindiscount, string currentDate, string currentTime, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, out int countResult);

        bool HasItemByFirstSubject(int Id);

        bool HasItemBySecSubject(int Id);
        /// <summary>
        /// Unlike HasItemByFirstSubject and HasItemBySecSubject, this takes both subject ids plus a
        /// Category object.
        /// </summary>
        bool HasItemBySubject(int firstID, int secId, Category cat);
    }
}
