/*
 * Reads catalog items for the site through Entity Framework, either with LINQ queries over the
 * Item object set or by calling database functions imported into the model. The LINQ methods
 * filter on ShowInSite before they order, page or count. Each stored-procedure method builds an
 * array of named ObjectParameter values and runs the function through the context returned by
 * DataContextFactory. It materializes the rows with ToList and only then reads the output
 * parameter that carries the total row count for paging. That output parameter is found by its
 * position in the array, so the array order and the index read back must change together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using Mars.Model;
using System.Data.Objects.DataClasses;

namespace Mars.Repository.EF
{
    /// <summary>
    /// Repository for Item keyed by int. The base Repository supplies the shared plumbing, and this
    /// class overrides the lookup, the entity set name and the query source.
    /// </summary>
    public class ItemRepository : Repository<Item, int>, IItemRepository
    {
        /// <summary>
        /// Hands the unit of work to the base class. Queries here still open their object set
        /// through DataContextFactory, not through this argument.
        /// </summary>
        public ItemRepository(EFUnitOfWork uow) : base(uow) { }

        /// <summary>
        /// Returns the item with the given id only if it is visible on the site. A hidden or
        /// missing item gives null, so callers must check for null.
        /// </summary>
        public override Item FindBy(int Id)
        {
            // Both conditions are part of one LINQ predicate, so the visibility check runs in the
            // database query together with the id match.
            return GetObjectSet().FirstOrDefault(it => it.Item_Id == Id && it.ShowInSite == true);
        }

        /// <summary>
        /// Name of the entity set in the model. The base class may use it to build entity keys or
        /// queries, so it must match the set name in the model.
        /// </summary>
        public override string GetEntitySetName()
        {
            return "Item";
        }
        /// <summary>
        /// Each call asks DataContextFactory for the context and creates a new object set on it.
        /// Every query in this class therefore runs against whatever context the factory returns at
        /// that moment.
        /// </summary>
        public override IQueryable<Item> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Item>();
        }

        /// <summary>
        /// Returns at most 100 visible items, lowest Item_Id first. With 250 visible items, only
        /// ids ranked 1 to 100 come back.
        /// </summary>
        public IList<Item> GetAllItem()
        {
            // The order is applied before Take so the 100 rows are a stable, repeatable slice and
            // not an arbitrary set chosen by the database.
            var query = GetObjectSet().Where(it => it.ShowInSite == true).OrderBy(it => it.Item_Id).Take(100);
            return query.ToList();
        }
        /// <summary>
        /// Paged form of GetAllItem. For example, offset 40 with takes 20 returns the 41st to 60th
        /// visible items by Item_Id. An offset past the end gives an empty list.
        /// </summary>
        public IList<Item> GetAllItem(int offset, int takes)
        {
            // LINQ to Entities accepts Skip only on ordered input, so the OrderBy must stay ahead
            // of Skip for this query to translate.
            var query = GetObjectSet().Where(it => it.ShowInSite == true).OrderBy(it => it.Item_Id).Skip(offset).Take(takes);
            return query.ToList();
        }

        /// <summary>
        /// Counts visible items, the same set that the paged GetAllItem walks. Callers can divide
        /// this count by the page size to get the number of pages; the ordering does not change the
        /// count.
        /// </summary>
        public int GetCountItems()
        {
            return GetObjectSet().Where(it => it.ShowInSite == true).OrderBy(it => it.Item_Id).Count();
        }

        /// <summary>
        /// Runs the GetSiteSearchNormal function for a free-text search with many optional filters.
        /// It returns one page of rows and, through countResult, the total number of matches across
        /// all pages.
        /// </summary>
        public IList<SiteSearchNormalResult> GetSearchResultByStoreProcedure(int pageNumber, string txtSearch, int typeList,
                                 int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, string searchFilter,
                                 int Item_type_Id, int FirstSubject_Id, int SecSubject_Id, int? StartPrice, int? EndPrice, int Maker_Id, int Store_Id, out int countResult, string CatName)
        {
            // Parameters are bound to the function by name, not by position. Here countResult sits
            // at index 14: PageNumber 0, txtSearch 1, TypeList 2, recordCount 3, sortType 4,
            // sortStyle 5, the two flags 6 and 7, searchFilter 8, Item_type_Id 9, FirstSubject_Id
            // 10, StartPrice 11, EndPrice 12, Maker_Id 13. StartPrice and EndPrice give their type
            // explicitly and assign Value separately so that a null price can still be sent. The
            // value-taking constructor takes the parameter type from the value itself.
            ObjectParameter[] param = {new ObjectParameter("PageNumber",pageNumber),
                                       new ObjectParameter("txtSearch",txtSearch),
                                       new ObjectParameter("TypeList",typeList),
                                       new ObjectParameter("recordCount",recordCount),
                                       new ObjectParameter("sortType",sortType),
                                       new ObjectParameter("sortStyle",sortOrder),
                                       new ObjectParameter("withInventoryOnly",withInventoryOnly),
                                       new ObjectParameter("withMedalsOnly",withMedalsOnly),
                                       new ObjectParameter("searchFilter",searchFilter),
                                       new ObjectParameter("Item_type_Id",Item_type_Id),
                                       new ObjectParameter("FirstSubject_Id",FirstSubject_Id),
                                       new ObjectParameter("StartPrice",typeof(int)) { Value = StartPrice },
                                       new ObjectParameter("EndPrice",typeof(int)) { Value = EndPrice },
                                       new ObjectParameter("Maker_Id",Maker_Id),
                                       new ObjectParameter("countResult",typeof(int)),
                                       new ObjectParameter("CatName",CatName),
                                       new ObjectParameter("SecSubject_Id",SecSubject_Id),
                                       new ObjectParameter("store_Id",Store_Id),};
            // ExecuteFunction starts the call. The output parameter is filled in only after the
            // result set has been read to the end.
            var query = DataContextFactory.Get30BookModelDataContext().ExecuteFunction<SiteSearchNormalResult>("GetSiteSearchNormal", param);
            // ToList drains the result before param[14] is read. If the count were read first, it
            // would not yet hold the value from the database.
            var trans = query.ToList();
            // Convert.ToInt32 turns a null or DBNull output into 0, so a search that sets no count
            // reports zero matches.
            countResult = Convert.ToInt32(param[14].Value);
            return trans;
        }

        /// <summary>
        /// Runs the Site_Search_Professional function for the advanced search form. Only the
        /// parameters placed in the array below reach the function, and the total match count comes
        /// back through countResult.
        /// </summary>
        public IList<SiteSearchNormalResult> GetProSearchResultByStoreProcedure(
                                                                 int pageNumber,Boolean exactItemName, string Item_Name,int Item_Type, string Item_Subject,
                                                                 string Item_Translator, string Item_Maker,
                                                                 int Item_Language, int? Item_FromPrice, int? Item_ToPrice,
                                                                 string Item_FromPublishDate, string Item_ToPublishDate,
                                                                 string Item_Writer,
                                                                 int typeList, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, string searchFilter,
                                                                 int Item_type_Id, int FirstSubject_Id, int SecSubject_Id, int? StartPrice, int? EndPrice, int Maker_Id, int Store_Id, out int countResult, string CatName)
        {
            // A null price bound becomes -1, so the function always gets an int value rather than
            // a null. countResult is the last entry, at index 17, after the 17 input parameters
            // from PageNumber to withInventoryOnly.
            var param = new[] {
                new ObjectParameter("PageNumber",pageNumber),
                new ObjectParameter("ItemName",Item_Name),
                new ObjectParameter("ItemType_Id",Item_Type),
                new ObjectParameter("exactItemName",exactItemName),                
                new ObjectParameter("ItemSubject",Item_Subject),
                new ObjectParameter("ItemWriter",Item_Writer),
                new ObjectParameter("ItemTranslator",Item_Translator),
                new ObjectParameter("ItemMaker",Item_Maker),
                new ObjectParameter("ItemLanguage_Id", Item_Language),
                new ObjectParameter("ItemFromPrice",Item_FromPrice ?? -1),
                new ObjectParameter("ItemToPrice", Item_ToPrice ?? -1),
                new ObjectParameter("ItemFromPublishDate", Item_FromPublishDate),
                new ObjectParameter("ItemToPublishDate", Item_ToPublishDate),
                new ObjectParameter("recordCount",recordCount),
                new ObjectParameter("sortType", sortType),
                new ObjectParameter("sortOrder",sortOrder),
                new ObjectParameter("withInventoryOnly",withInventoryOnly),                                   
                new ObjectParameter("countResult",typeof(int))};


            // Same order as the other searches: the rows are materialized first, and only then is
            // the output count read back.
            var query = DataContextFactory.Get30BookModelDataContext().ExecuteFunction<SiteSearchNormalResult>("Site_Search_Professional", param);
            var trans = query.ToList();
            countResult = Convert.ToInt32(param[17].Value);
            return trans;
        }

        /// <summary>
        /// Runs GetSiteSearchItemByOwner for the items linked to one id, with paging, sorting and
        /// filter flags. The total number of matches comes back through countResult.
        /// </summary>
        public IList<SiteSearchNormalResult> GetItemSearchResultByStoreProcedure(int pageNumber, int id, int typeList,
                                 int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, string searchFilter, out int countResult)
        {
            // countResult is the tenth entry, so it is read back as param[9]. If an input is added
            // before it, that index must move with it.
            var param = new[] {new ObjectParameter("PageNumber",pageNumber),
                                       new ObjectParameter("id",id),
                                       new ObjectParameter("TypeList",typeList),
                                       new ObjectParameter("recordCount",recordCount),
                                       new ObjectParameter("sortType",sortType),
                                       new ObjectParameter("sortStyle", sortOrder),
                                       new ObjectParameter("withInventoryOnly",withInventoryOnly),
                                       new ObjectParameter("withMedalsOnly",withMedalsOnly),
                                       new ObjectParameter("searchFilter",searchFilter),
                                       new ObjectParameter("countResult",typeof(int))};
            // The owner id is passed under the parameter name "id", which must match the function
            // import in the model.
            var query = DataContextFactory.Get30BookModelDataContext().ExecuteFunction<SiteSearchNormalResult>("GetSiteSearchItemByOwner", param);
            var trans = query.ToList();
            // Read after ToList, since the output value is only set once the rows have been
            // consumed.
            countResult = Convert.ToInt32(param[9].Value);
            return trans;
        }

        /// <summary>
        /// Runs GetSiteSearchParametric to browse by item type, maker, three subject levels,
        /// category and store. Unlike the free-text searches, it takes no text and no search
        /// filter.
        /// </summary>
        public IList<SiteSearchNormalResult> GetParametricSearchResultByStoreProcedure(int pageNumber,
                                 int typeList,
                                 int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, int ItemType_Id, int firsSubject_Id, int midSubject_Id, int secSubject_Id, int Maker_Id, int Cat_Id, int Store_Id, out int countResult)
        {
            // Here countResult is not last: it sits at index 12, with category_Id and store_Id
            // after it. Binding is by name, so that order is harmless, but the index read below
            // must match its position.
            var param = new[] {
                                       new ObjectParameter("PageNumber",pageNumber),
                                       new ObjectParameter("TypeList",typeList),
                                       new ObjectParameter("recordCount",recordCount),
                                       new ObjectParameter("sortType",sortType),
                                       new ObjectParameter("sortStyle", sortOrder),
                                       new ObjectParameter("withInventoryOnly",withInventoryOnly),
                                       new ObjectParameter("withMedalsOnly",withMedalsOnly),
                                       new ObjectParameter("Item_Type",ItemType_Id),
                                        new ObjectParameter("maker_id", Maker_Id),
                                       new ObjectParameter("firstSubject_Id",firsSubject_Id),
                                       new ObjectParameter("midSubject_Id",midSubject_Id),
                                       new ObjectParameter("secSubject_Id",secSubject_Id),                                       
                                       new ObjectParameter("countResult",typeof (int)),
                                       new ObjectParameter("category_Id",Cat_Id),
                                       new ObjectParameter("store_Id",Store_Id)};
            // Calls the function imported as GetSiteSearchParametric. The name must match the
            // function import in the model.
            var query = DataContextFactory.Get30BookModelDataContext().ExecuteFunction<SiteSearchNormalResult>("GetSiteSearchParametric", param);
            var trans = query.ToList();
            // Index 12 is the countResult entry, read after ToList has drained the rows.
            countResult = Convert.ToInt32(param[12].Value);
            return trans;
        }

       

        /// <summary>
        /// String variant of the parametric search that also takes writer, translator, a search
        /// mode and text. Its ids arrive as strings and are passed on unchanged for the function to
        /// interpret.
        /// </summary>
        public IList<SiteSearchNormalResult> GetParametricSearchProResultByStoreProcedure(int pageNumber,
                                 int typeList,
                                 int recordCount,
                                 string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly,
                                 string ItemType_Id, string catId, string firsSubject_Id, string midSubject_Id, string secSubject_Id, string Maker_Id, string WriterId, string TranslatorId,string searchBy, string txtSearch,int Store_Id,out int countResult)
        {
            // countResult is last, at index 18, after the 18 inputs from PageNumber to store_Id.
            var param = new[] {
                                       new ObjectParameter("PageNumber",pageNumber),
                                       new ObjectParameter("TypeList",typeList),
                                       new ObjectParameter("recordCount",recordCount),
                                       new ObjectParameter("sortType",sortType),
                                       new ObjectParameter("sortStyle", sortOrder),
                                       new ObjectParameter("withInventoryOnly",withInventoryOnly),
                                       new ObjectParameter("withMedalsOnly",withMedalsOnly),
                                       new ObjectParameter("Item_Type",ItemType_Id),
                                        new ObjectParameter("catId", catId),
                                       new ObjectParameter("firsSubject_Id",firsSubject_Id),
                                       new ObjectParameter("midSubject_Id",midSubject_Id),
                                       new ObjectParameter("secSubject_Id", secSubject_Id),
                                       new ObjectParameter("Maker_Id", Maker_Id),
                                       new ObjectParameter("WriterId",WriterId),
                                       new ObjectParameter("TranslatorId",TranslatorId),
                                       new ObjectParameter("searchBy",searchBy),
                                       new ObjectParameter("txtSearch",txtSearch),
                                       new ObjectParameter("store_Id",Store_Id),
                                       new ObjectParameter("countResult",typeof (int))};
            // Calls the function imported as GetSiteSearchParametricPro with the parameters above.
            var query = DataContextFactory.Get30BookModelDataContext().ExecuteFunction<SiteSearchNormalResult>("GetSiteSearchParametricPro", param);
            var trans = query.ToList();
            // Read only after ToList has drained the rows, when the output value has been set.
            countResult = Convert.ToInt32(param[18].Value);
            return trans;
        }

        /// <summary>
        /// Runs GetSiteSearchItemByGift for the items tied to one id. Its parameter layout is the
        /// same as GetItemSearchResultByStoreProcedure, so the count is again at index 9.
        /// </summary>
        public IList<SiteSearchNormalResult> GetGiftItemSearchResultByStoreProcedure(int pageNumber, int id,
                                 int typeList,
                                 int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, string searchFilter, out int countResult)
        {
            // The ten entries mirror the owner search: the id comes second and countResult comes
            // last.
            var param = new[] {
                                       new ObjectParameter("PageNumber",pageNumber),
                                       new ObjectParameter("id",id),
                                       new ObjectParameter("TypeList",typeList),
                                       new ObjectParameter("recordCount",recordCount),
                                       new ObjectParameter("sortType",sortType),
                                       new ObjectParameter("sortStyle", sortOrder),
                                       new ObjectParameter("withInventoryOnly",withInventoryOnly),
                                       new ObjectParameter("withMedalsOnly",withMedalsOnly),
                                       new ObjectParameter("searchFilter",searchFilter),                                       
                                       new ObjectParameter("countResult",typeof (int))};
            // Calls the function imported as GetSiteSearchItemByGift.
            var query = DataContextFactory.Get30BookModelDataContext().ExecuteFunction<SiteSearchNormalResult>("GetSiteSearchItemByGift", param);
            var trans = query.ToList();
            countResult = Convert.ToInt32(param[9].Value);
            return trans;
        }

        /// <summary>
        /// Type-ahead lookup that returns up to count suggestions for the typed text. It has no
        /// paging and no total count, so it has no output parameter.
        /// </summary>
        public IList<AjaxSearchResult> GetAjaxSearchResultByFuncation(int count, string txtSearch)
        {
            // Here count is an input that tells the function how many rows to return, not an
            // output.
            var param = new[] {new ObjectParameter("txtSearch",txtSearch), new ObjectParameter("count", count) };
            var query = DataContextFactory.Get30BookModelDataContext().ExecuteFunction<AjaxSearchResult>("SiteAjaxSearchResult", param);
            return query.ToList();
        }

        /// <summary>
        /// Runs GetSiteItemByCategoryAndSection to list one page of a category, narrowed by a
        /// section id and name. The total is returned through countResult.
        /// </summary>
        public IList<ItemResult> GetCategoryListByStoreProcedure(int pageNumber,
                                int categoryId, int sectionId, string sectionName,
                                int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, out int countResult)
        {
            // Layout: PageNumber 0, cat_Id 1, sectionId 2, sectionName 3, recordCount 4, sortType
            // 5, sortStyle 6, the two flags 7 and 8, and countResult 9.
            var param = new[] {new ObjectParameter("PageNumber",pageNumber),
                                       new ObjectParameter("cat_Id",categoryId),
                                       new ObjectParameter("sectionId",sectionId),
                                       new ObjectParameter("sectionName",sectionName),
                                       
                                       new ObjectParameter("recordCount",recordCount),
                                       new ObjectParameter("sortType",sortType),
                                       new ObjectParameter("sortStyle", sortOrder),
                                       new ObjectParameter("withInventoryOnly",withInventoryOnly),
                                       new ObjectParameter("withMedalsOnly",withMedalsOnly),
                                       new ObjectParameter("countResult",typeof (int))};
            // Calls the function imported as GetSiteItemByCategoryAndSection, which returns
            // ItemResult rows rather than search rows.
            var query = DataContextFactory.Get30BookModelDataContext().ExecuteFunction<ItemResult>("GetSiteItemByCategoryAndSection", param);
            var trans = query.ToList();
            // Index 9 is countResult. It is read after ToList so the value is available.
            countResult = Convert.ToInt32(param[9].Value);
            return trans;
        }


        /// <summary>
        /// Runs GetItemFavoritByMember for one member's saved items, filtered by readStatus, one
        /// page at a time.
        /// </summary>
        public IList<ItemResult> GetFavoritListByStoreProcedure(int pageNumber,
                               int member_Id, int readStatus,
                               int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, out int countResult)
        {
            // There are nine entries, so countResult is at index 8.
            var param = new[] {new ObjectParameter("PageNumber",pageNumber),
                                       new ObjectParameter("member_Id",member_Id),
                                       new ObjectParameter("readStatus",readStatus),                                       
                                       new ObjectParameter("recordCount",recordCount),
                                       new ObjectParameter("sortType",sortType),
                                       new ObjectParameter("sortStyle", sortOrder),
                                       new ObjectParameter("withInventoryOnly",withInventoryOnly),
                                       new ObjectParameter("withMedalsOnly",withMedalsOnly),                                       
                                       new ObjectParameter("countResult",typeof (int))};
            // Calls the function imported as GetItemFavoritByMember.
            var query = DataContextFactory.Get30BookModelDataContext().ExecuteFunction<ItemResult>("GetItemFavoritByMember", param);
            var trans = query.ToList();
            // Index 8 is countResult, read after the rows have been drained.
            countResult = Convert.ToInt32(param[8].Value);
            return trans;
        }

        /// <summary>
        /// Runs GetSiteSearchTopVisit for a paged list of the most visited items of a list type.
        /// </summary>
        public IList<ItemResult> GetTopVisitResultByStoreProcedure(int pageNumber, int typeList,
                                 int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, out int countResult)
        {
            // There are eight entries, so countResult is at index 7.
            var param = new[] {new ObjectParameter("PageNumber",pageNumber),
                                       new ObjectParameter("TypeList",typeList),
                                       new ObjectParameter("recordCount",recordCount),
                                       new ObjectParameter("sortType",sortType),
                                       new ObjectParameter("sortStyle", sortOrder),
                                       new ObjectParameter("withInventoryOnly",withInventoryOnly),
                                       new ObjectParameter("withMedalsOnly",withMedalsOnly),
                                       new ObjectParameter("countResult",typeof(int))};
            // Calls the function imported as GetSiteSearchTopVisit.
            var query = DataContextFactory.Get30BookModelDataContext().ExecuteFunction<ItemResult>("GetSiteSearchTopVisit", param);
            var trans = query.ToList();
            // Index 7 is countResult, read only after ToList.
            countResult = Convert.ToInt32(param[7].Value);
            return trans;
        }

        /// <summary>
        /// Fetches a fixed number of newest items for a list type. recordCount is sent under the
        /// name "num", and there is no paging or count output.
        /// </summary>
        public IList<ItemResult> GetAutoNewItemResultByStoreProcedure(int typeList, int recordCount)
        {
            var param = new[] { new ObjectParameter("typeList",typeList),
                                       new ObjectParameter("num",recordCount)};
            var query = DataContextFactory.Get30BookModelDataContext().ExecuteFunction<ItemResult>("GetAutoNewItem", param);
            // The result is null-checked before ToList, so a null result reaches the caller as
            // null instead of an exception.
            return query != null ? query.ToList() : null;
        }

        /// <summary>
        /// جدول کتابهای top فروش جدید
        /// </summary>
        public IList<ItemResult> GetAutoTopSaleItemResultByStoreProcedure(int typeList, int recordCount)
        {
            // Same two inputs as GetAutoNewItemResultByStoreProcedure: the list type and the
            // number of rows, sent as "num".
            var param = new[] { new ObjectParameter("typeList",typeList),
                                       new ObjectParameter("num",recordCount)};
            // Unlike the new-items method, this result is not null-checked before ToList.
            var query = DataContextFactory.Get30BookModelDataContext().ExecuteFunction<ItemResult>("GetAutoTopSaleItem", param);
            return query.ToList();
        }

        /// <summary>
        /// new item صفحه دسته
        /// </summary>

        public IList<ItemResult> GetCategoryList_NewItemsByStoreProcedure(int pageNumber,
                                int categoryId, int recordCount,
                                string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, out int countResult)
        {
            // Layout: PageNumber 0, cat_Id 1, recordCount 2, sortType 3, sortStyle 4, the two
            // flags 5 and 6, and countResult 7.
            var param = new[] {new ObjectParameter("PageNumber",pageNumber),
                                       new ObjectParameter("cat_Id",categoryId),
                                       new ObjectParameter("recordCount",recordCount),
                                       new ObjectParameter("sortType",sortType),
                                       new ObjectParameter("sortStyle", sortOrder),
                                       new ObjectParameter("withInventoryOnly",withInventoryOnly),
                                       new ObjectParameter("withMedalsOnly",withMedalsOnly),
                                       new ObjectParameter("countResult",typeof (int))};
            // Calls the function imported as GetSiteNewItemByCategory.
            var query = DataContextFactory.Get30BookModelDataContext().ExecuteFunction<ItemResult>("GetSiteNewItemByCategory", param);
            var trans = query.ToList();
            // Index 7 is countResult, read after ToList.
            countResult = Convert.ToInt32(param[7].Value);
            return trans;
        }

        /// <summary>
        ///  Top item صفحه دسته
        /// </summary>

        public IList<ItemResult> GetCategoryList_TopSaleItemsByStoreProcedure(int pageNumber,
                                int categoryId, int recordCount,
                                string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, out int countResult)
        {
            // Same layout as the new-items category list, so countResult is again at index 7.
            var param = new[] {new ObjectParameter("PageNumber",pageNumber),
                                       new ObjectParameter("cat_Id",categoryId),
                                       new ObjectParameter("recordCount",recordCount),
                                       new ObjectParameter("sortType",sortType),
                                       new ObjectParameter("sortStyle", sortOrder),
                                       new ObjectParameter("withInventoryOnly",withInventoryOnly),
                                       new ObjectParameter("withMedalsOnly",withMedalsOnly),
                                       new ObjectParameter("countResult",typeof (int))};
            // The function name GetSitTopSaleItemByCategory is used exactly as written and must
            // match the import in the model.
            var query = DataContextFactory.Get30BookModelDataContext().ExecuteFunction<ItemResult>("GetSitTopSaleItemByCategory", param);
            var trans = query.ToList();
            // Index 7 is countResult, read after ToList.
            countResult = Convert.ToInt32(param[7].Value);
            return trans;
        }
        /// <summary>
        ///  صفحه تخفیف
        /// </summary>
        public IList<ItemResult> GetDiscountItems(int pageNumber, int mindiscount, string currentDate, string currentTime,
            int recordCount, string sortType, bool sortOrder
            , bool withInventoryOnly, bool withMedalsOnly, out int countResult)
        {
            // Date and time are passed as strings, in whatever format the function expects.
            // mindiscount is the lower discount bound, and countResult sits at index 9.
            var param = new[] {
                                       new ObjectParameter("PageNumber",pageNumber),
                                       new ObjectParameter("recordCount",recordCount),
                                       new ObjectParameter("mindiscount",mindiscount),
                                       new ObjectParameter("currentDate",currentDate),
                                       new ObjectParameter("currentTime",currentTime),
                                       new ObjectParameter("sortType",sortType),
                                       new ObjectParameter("sortStyle", sortOrder),
                                       new ObjectParameter("withInventoryOnly",withInventoryOnly),
                                       new ObjectParameter("withMedalsOnly",withMedalsOnly),
                                       new ObjectParameter("countResult",typeof(int))};
            // Calls the function imported as GetSiteDiscountItems.
            var query = DataContextFactory.Get30BookModelDataContext().ExecuteFunction<ItemResult>("GetSiteDiscountItems", param);
            var trans = query.ToList();
            // Index 9 is countResult, read only once the rows have been materialized.
            countResult = Convert.ToInt32(param[9].Value);
            return trans;
        }

        /// <summary>
        /// Runs GetSiteSubjectSearchItem for the items under one first and second subject pair,
        /// paged and sorted. Only the parameters placed in the array reach the function.
        /// </summary>
        public IList<SiteSearchNormalResult> GetSubjectSearchResultByStoreProcedure(int pageNumber, int firstId, int secId, int recordCount, string sortType, bool sortOrder,
            bool withInventoryOnly, bool withMedalsOnly, string searchFilter, out int countResult)
        {
            // There are nine entries, so countResult is at index 8.
            var param = new[] {new ObjectParameter("PageNumber",pageNumber),
                                       new ObjectParameter("firstId",firstId),
                                       new ObjectParameter("secId",secId),
                                       new ObjectParameter("recordCount",recordCount),
                                       new ObjectParameter("sortType",sortType),
                                       new ObjectParameter("sortStyle", sortOrder),
                                       new ObjectParameter("withInventoryOnly",withInventoryOnly),
                                       new ObjectParameter("withMedalsOnly",withMedalsOnly),
                                       new ObjectParameter("countResult",typeof(int))};
            // Calls the function imported as GetSiteSubjectSearchItem.
            var query = DataContextFactory.Get30BookModelDataContext().ExecuteFunction<SiteSearchNormalResult>("GetSiteSubjectSearchItem", param);
            var trans = query.ToList();
            // Index 8 is countResult, read after ToList.
            countResult = Convert.ToInt32(param[8].Value);
            return trans;
        }


        /// <summary>
        /// Loads the detail row for one item as seen by one member. It returns null when the
        /// function yields no row.
        /// </summary>
        public BookDetailsResult GetBookDetails(int itemId,int memberId)
        {
            var param = new[] { new ObjectParameter("item_Id", itemId),new ObjectParameter("member_Id",memberId) };
            var query = DataContextFactory.Get30BookModelDataContext().ExecuteFunction<BookDetailsResult>("GetBookDetails", param);
          
            // FirstOrDefault takes only the first row. Any further rows the function returns are
            // ignored.
            return query.FirstOrDefault();
        }
        /// <summary>
        /// Returns the whole list from GetCategoryFirstSecondSubjectList. The function is called
        /// with no parameters, so the result is the same for every categoryId.
        /// </summary>
        public IList<CategoryFirstSecondSubjectListResult> GetFirstSubject(int categoryId)
        {
            var query = DataContextFactory.Get30BookModelDataContext().ExecuteFunction<CategoryFirstSecondSubjectListResult>("GetCategoryFirstSecondSubjectList");
            return query.ToList();
        }
        public IList<GetFirstByCat_Result> GetFirstSubjectByCat(int categoryId)
        {
            // CategoryId is the only input, and the rows come straight back as
            // GetFirstByCat_Result.
            var param = new[] { new ObjectParameter("CategoryId", categoryId) };
            var query = DataContextFactory.Get30BookModelDataContext().ExecuteFunction<GetFirstByCat_Result>("GetFirstByCat", param);
            return query.ToList();
        }
        /// <summary>
        /// Lists second-level subjects under one first-level subject within a category.
        /// </summary>
        public IList<GetSecondSubjectListByFirst_Result> GetSecondSubjectListByFirst(int categoryId, int FirstId)
        {
            var param = new[] { new ObjectParameter("CategoryId", categoryId), new ObjectParameter("firstId", FirstId) };
            var query = DataContextFactory.Get30BookModelDataContext().ExecuteFunction<GetSecondSubjectListByFirst_Result>("GetSecondSubjectListByFirst", param);
            return query.ToList();
        }
        /// <summary>
        /// Returns up to recordCount items related to the given item and edition. The count is sent
        /// to the function as "count".
        /// </summary>
        public IList<SiteSearchRelatedBookResult> GetRelatedItemResultByStoreProcedure(int recordCount, int Item_Id, int Edition_Id)
        {
            var param = new[] { new ObjectParameter("count", recordCount), new ObjectParameter("item_Id", Item_Id), new ObjectParameter("edition_Id", Edition_Id) };
            var query = DataContextFactory.Get30BookModelDataContext().ExecuteFunction<SiteSearchRelatedBookResult>("GetSiteSearchRelated", param);
            return query.ToList();
        }

        /// <summary>
        /// True if any item at all, including items hidden from the site, has this first subject.
        /// The test runs as an EXISTS query and does not load any rows.
        /// </summary>
        public bool HasItemByFirstSubject(int Id)
        {
            return GetObjectSet().Any(it => it.FirstSubject.FirstSubject_Id == Id);
        }

        /// <summary>
        /// Same check for the second subject. ShowInSite is not filtered here either.
        /// </summary>
        public bool HasItemBySecSubject(int Id)
        {
            return GetObjectSet().Any(it => it.SecSubject.SecSubject_Id== Id);
        }

        /// <summary>
        /// True only if a visible item has both subjects and, for a language category, also a
        /// language listed in the category. A null cat, or a cat with no Desc, skips the language
        /// test.
        /// </summary>
        public bool HasItemBySubject(int firstId, int secId, Category cat)
        {
            // This query always runs, even when the language check below would also run.
            var hasSubjectItems = GetObjectSet().Any(it => it.SecSubject.SecSubject_Id == secId && it.FirstSubject.FirstSubject_Id == firstId && it.ShowInSite == true);
            var hasLanguageItems = true;
            if (cat != null && cat.Desc != null)
            {
               
                // Desc is read as '#'-separated segments of key=value pairs. Only the value of the
                // first segment matters here. For "a=Language#b=c", parreCat becomes "Language". A
                // first segment with no '=' throws IndexOutOfRangeException.
                var parre = cat.Desc.Split('#');
                var parreCat= parre[0].Split('=')[1];
               
                // The match is an exact, case-sensitive string compare. Any other value leaves
                // hasLanguageItems true, so the result then depends only on the subject check.
                if (parreCat=="Language")
                {
                    // Table_Id is a comma-separated list of language ids: "1,3" becomes [1, 3]. A
                    // blank or non-numeric entry makes int.Parse throw FormatException.
                    var langId = cat.Table_Id.Split(',').Select(int.Parse).ToList();
                    // Contains over the in-memory list is translated into a set test in the query,
                    // so only items whose language is in langId count.
                    hasLanguageItems = GetObjectSet().Any(it => it.SecSubject.SecSubject_Id == secId && it.FirstSubject.FirstSubject_Id == firstId && it.ShowInSite == true&& langId.Contains(it.Language.Language_Id));
                }
            }
           
            // Both conditions must hold. For a non-language category, hasLanguageItems stays true,
            // so the subject check alone decides.
            return hasSubjectItems && hasLanguageItems;
        }
    }
}
