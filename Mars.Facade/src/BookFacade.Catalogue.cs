/*
 * Catalogue reads of the shop facade, plus a few writes. Listings come from stored-procedure calls
 * on the item and campaign repositories. Each row is copied into an ItemDTO by the reflection
 * helper Fill, then WithMemberFlags sets IsFavorite and IsLike from MemberItems, which runs two
 * queries for the whole list, or none when memberId is 0. Paged reads return the page together
 * with the total the procedure reports through its out parameter. GetCategoryId turns category
 * names into ids, UpdateItemScore keeps a running average, and ChangePic walks all items in
 * batches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Mars.Infrastructure;
using Mars.Infrastructure.Helper;
using Mars.Model;

namespace Mars.Facade
{
    public partial class BookFacade
    {
        /// <summary>
        /// Returns one page of a category's items. A null sortType is sent as an empty string, and
        /// total is both put in the tuple and set through the out parameter.
        /// </summary>
        public OperationResult<Tuple<IList<ItemDTO>, int>> GetCategoryListResult(int pageNumber, string categoryName, string sectionName, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, int memberId, out int total)
        {
            var rows = _itemRepository.GetCategoryListByStoreProcedure(pageNumber, GetCategoryId(categoryName), 0, sectionName, recordCount, sortType ?? "", sortOrder, withInventoryOnly, withMedalsOnly, out total);
            return ItemPage(rows, total, memberId);
        }

        /// <summary>
        /// Works like the category list but through the new-items procedure, which takes no
        /// section.
        /// </summary>
        public OperationResult<Tuple<IList<ItemDTO>, int>> GetCategoryList_NewItemsResult(int pageNumber, string categoryName, string sectionName, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, int memberId, out int total)
        {
            var rows = _itemRepository.GetCategoryList_NewItemsByStoreProcedure(pageNumber, GetCategoryId(categoryName), recordCount, sortType ?? "", sortOrder, withInventoryOnly, withMedalsOnly, out total);
            return ItemPage(rows, total, memberId);
        }

        /// <summary>
        /// Subject search. firstId and secId are passed through as they are, and a null
        /// searchFilter is sent as an empty string.
        /// </summary>
        public OperationResult<Tuple<IList<ItemDTO>, int>> GetSubjectSearchResult(int pageNumber, int firstId, int secId, string secName, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, string searchFilter, int memberId, out int total)
        {
            var rows = _itemRepository.GetSubjectSearchResultByStoreProcedure(pageNumber, firstId, secId, recordCount, sortType ?? "", sortOrder, withInventoryOnly, withMedalsOnly, searchFilter ?? "", out total);
            return ItemPage(rows, total, memberId);
        }

        public OperationResult<Tuple<IList<ItemDTO>, int>> GetItemSearchResult(int pageNumber, int searchKey, int searchType, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, string searchFilter, int memberId, out int total)
        {
            var rows = _itemRepository.GetItemSearchResultByStoreProcedure(pageNumber, searchKey, searchType, recordCount, sortType ?? "", sortOrder, withInventoryOnly, withMedalsOnly, searchFilter ?? "", out total);
            return ItemPage(rows, total, memberId);
        }

        public OperationResult<Tuple<IList<ItemDTO>, int>> GetGiftItemSearchResult(int pageNumber, int searchKey, int searchType, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, string searchFilter, int memberId, out int total)
        {
            var rows = _itemRepository.GetGiftItemSearchResultByStoreProcedure(pageNumber, searchKey, searchType, recordCount, sortType ?? "", sortOrder, withInventoryOnly, withMedalsOnly, searchFilter ?? "", out total);
            return ItemPage(rows, total, memberId);
        }

        /// <summary>
        /// ToItemDTOs keeps the row order, so index i in rows and in items is the same row. The
        /// name is then taken from BookName.
        /// </summary>
        public OperationResult<IList<ItemDTO>> GetRelatedItem(int recordCount, int Item_Id, int Edition_Id, int memberId)
        {
            var rows = _itemRepository.GetRelatedItemResultByStoreProcedure(recordCount, Item_Id, Edition_Id);
            var items = ToItemDTOs(rows, memberId);
            for (var i = 0; i < rows.Count; i++)
                items[i].ItemName = rows[i].BookName;
            return new OperationResult<IList<ItemDTO>> { Result = items };
        }

        /// <summary>
        /// Book details with the member's flags. The flags check only this one id: own[0] holds the
        /// favourite, own[1] the like.
        /// </summary>
        public OperationResult<BookViewModel> GetBookDetailsById(int itemId, int memberId, int editionId)
        {
            var operationResult = new OperationResult<BookViewModel>();
            var book = _itemRepository.GetBookDetails(itemId, memberId);
            if (book == null)
            {
                operationResult.AddError(new Error { Description = "کتاب مورد نظر یافت نشد" });
                return operationResult;
            }
            var own = MemberItems(memberId, new List<int> { itemId });
            operationResult.Result = new BookViewModel { Book = book, IsFavorite = own[0].Any(), IsLike = own[1].Any() };
            return operationResult;
        }

        public OperationResult<NoBookViewModel> GetNoBookDetailsById(int itemId, int memberId)
        {
            var operationResult = new OperationResult<NoBookViewModel>();
            var noBook = _noBookRepository.GetNoBookDetails(itemId);
            // The good is hidden when NoBookShowInSite is false, or when the item's ShowInSite is
            // anything other than true, null included.
            if (noBook == null || noBook.NoBookShowInSite == false || noBook.Item.ShowInSite != true)
            {
                operationResult.AddError(new Error { Description = "کالای مورد نظر یافت نشد" });
                return operationResult;
            }
            // Fill copies the matching properties; Name and the two flags are then set by hand.
            var model = Fill<NoBookViewModel>(noBook);
            var own = MemberItems(memberId, new List<int> { itemId });
            model.Name = noBook.Item.Name;
            model.IsFavorite = own[0].Any();
            model.IsLike = own[1].Any();
            operationResult.Result = model;
            return operationResult;
        }

        public OperationResult<IList<SectionDTO>> GetHomeSections(int categoryId, int memberId)
        {
            // A category id of 0 passes null in place of the category's first-subject ids.
            var sections = _sectionRepository.GetHomeSections(categoryId == 0 ? null : _categoryRepository.GetFirstSubjectIdsByCategoryId(categoryId));
            return new OperationResult<IList<SectionDTO>> { Result = ToSectionDTOs(sections, memberId) };
        }

        public OperationResult<IList<SectionDTO>> GetSectionDetailBySectionName(string sectionName, int memberId)
        {
            return new OperationResult<IList<SectionDTO>> { Result = ToSectionDTOs(_sectionRepository.GetSectionDetailBySectionName(sectionName), memberId) };
        }

        public OperationResult<IList<ItemDTO>> GetNewItemByCat(string sectionName, int memberId)
        {
            int total;
            // Reads the first page of DefRecordCount rows, with no sort and no filters; the total
            // is dropped.
            var rows = _itemRepository.GetCategoryList_NewItemsByStoreProcedure(1, GetCategoryId(sectionName), Static.DefRecordCount, "", false, false, false, out total);
            return new OperationResult<IList<ItemDTO>> { Result = ToItemDTOs(rows, memberId) };
        }

        public OperationResult<IList<ItemDTO>> GetCalender(string sectionName, int memberId)
        {
            int total;
            var rows = _itemRepository.GetCategoryListByStoreProcedure(1, 0, 0, sectionName ?? "", Static.DefRecordCount, "", false, false, false, out total);
            return new OperationResult<IList<ItemDTO>> { Result = ToItemDTOs(rows, memberId) };
        }

        public OperationResult<IList<ItemDTO>> GetDiscountItems(int minDiscount, int memberId)
        {
            int total;
            // Today's Persian date and the current time as 24-hour HH:mm are sent with the minimum
            // discount.
            var rows = _itemRepository.GetDiscountItems(1, minDiscount, MemberFacade.PersianToday(), DateTime.Now.ToString("HH:mm"),
                Static.DefRecordCount, "", false, false, false, out total);
            return new OperationResult<IList<ItemDTO>> { Result = ToItemDTOs(rows, memberId) };
        }

        public OperationResult<IList<SectionDetailDTO>> GetSectionDetailBySectionType(SectionType sectionType, int memberId)
        {
            int total;
            var details = _sectionDetailRepository.GetSectionDetailBySectionType(sectionType);
            // The page size equals the number of details, so a single call can return an item for
            // each detail.
            var rows = _itemRepository.GetCategoryListByStoreProcedure(1, 0, (int)sectionType, "", details.Count, "", false, false, false, out total);
            // Details without an item are dropped, and the inner join also drops any detail whose
            // item is not among the rows. The result keeps the details' order and carries each
            // detail's SectionDetail_Id.
            var items = details.Where(d => d.Item != null).Join(rows, d => d.Item.Item_Id, r => r.Item_Id, (d, r) =>
            {
                var item = Fill<SectionDetailDTO>(r);
                item.SectionDetail_Id = d.SectionDetail_Id;
                return item;
            }).ToList();
            return new OperationResult<IList<SectionDetailDTO>> { Result = WithMemberFlags(items, memberId) };
        }

        public OperationResult<IList<SectionDTO>> GetCategorySections(string catName, int memberId)
        {
            return new OperationResult<IList<SectionDTO>> { Result = ToSectionDTOs(_sectionRepository.GetCategorySections(GetCategoryId(catName)), memberId) };
        }

        public OperationResult<IList<Item>> GetItemByHistory()
        {
            // Fill copies each item into a new Item, which leaves the virtual navigation
            // properties out.
            return new OperationResult<IList<Item>> { Result = _itemRepository.GetAllItem().Select(Fill<Item>).ToList() };
        }

        public OperationResult<IList<ItemDTO>> GetItemMedal(int memberId)
        {
            // ItemName is set from Name after Fill has run.
            var items = _itemMedalRepository.getItems().Select(i => { var item = Fill<ItemDTO>(i); item.ItemName = i.Name; return item; }).ToList();
            return new OperationResult<IList<ItemDTO>> { Result = WithMemberFlags(items, memberId) };
        }

        public OperationResult<IList<CategoryDTO>> GetFirstSubject(int categoryId)
        {
            // Turns flat rows into a three-level tree: rows are grouped by Category_Id, then by
            // FirstSubject_Id, with each second subject as a leaf. Each group takes its title from
            // its first row. Rows whose SecSubject_Id is null add no leaf, so a first subject with
            // only such rows has no children.
            var categories = _itemRepository.GetFirstSubject(categoryId).GroupBy(c => c.Category_Id).Select(c => new CategoryDTO
            {
                Id = c.Key, Title = c.First().CategoryTitle,
                Children = c.GroupBy(f => f.FirstSubject_Id).Select(f => new CategoryDTO
                {
                    Id = f.Key, Title = f.First().FirstSubjectName,
                    Children = f.Where(s => s.SecSubject_Id != null).Select(s => new CategoryDTO { Id = s.SecSubject_Id.Value, Title = s.SecSubjectName }).ToList()
                }).ToList()
            }).ToList();
            return new OperationResult<IList<CategoryDTO>> { Result = categories };
        }

        public OperationResult<double?> UpdateItemScore(int item_Id, int score)
        {
            var operationResult = new OperationResult<double?>();
            var item = _itemRepository.FindBy(item_Id);
            if (item == null)
            {
                operationResult.AddError(new Error { Description = "کالای مورد نظر یافت نشد" });
                return operationResult;
            }
            // Running average: with ScoreSum 17 over ScoreCount 4, a new score of 3 gives 20 / 5 =
            // 4.0. Null counters start from 0.
            item.ScoreCount = (item.ScoreCount ?? 0) + 1;
            item.ScoreSum = (item.ScoreSum ?? 0) + score;
            // The cast to double keeps the fraction, so 7 over 2 gives 3.5 rather than 3.
            item.ItemScore = (double)item.ScoreSum / item.ScoreCount;
            _unitOfWork.Commit();
            operationResult.Result = item.ItemScore;
            return operationResult;
        }

        public OperationResult<IList<CampaignDTO>> GetActiveCampaign()
        {
            return new OperationResult<IList<CampaignDTO>> { Result = _campaignRepository.ActiveCampaign().Select(Fill<CampaignDTO>).ToList() };
        }

        public OperationResult<Tuple<IList<ItemDTO>, int>> GetCampaignItem(int pageNumber, string campaignName, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, int memberId, out int total)
        {
            // total has to be set before the early return for a missing campaign.
            total = 0;
            var campaign = _campaignRepository.GetCampaignByName(campaignName);
            if (campaign == null)
                return CampaignNotFound<Tuple<IList<ItemDTO>, int>>();
            var rows = _campaignRepository.GetCampaignItem(pageNumber, campaign.Campaign_Id, recordCount, sortType ?? "", sortOrder, withInventoryOnly, withMedalsOnly, out total);
            return ItemPage(rows, total, memberId);
        }

        public OperationResult<string> GetCampaignDesc(string campaignName)
        {
            var campaign = _campaignRepository.GetCampaignByName(campaignName);
            return campaign == null ? CampaignNotFound<string>() : new OperationResult<string> { Result = campaign.CampaignDesc };
        }

        /// <summary>
        /// Redraws the stamp image of every edition of every item. Items are read 100 at a time by
        /// offset, up to the item count; items without editions are skipped.
        /// </summary>
        public void ChangePic()
        {
            var count = _itemRepository.GetCountItems();
            for (var offset = 0; offset < count; offset += 100)
                foreach (var item in _itemRepository.GetAllItem(offset, 100))
                    foreach (var edition in item.Editions)
                        General.SaveImageItemByStamp(Static.ItemPicFolder + "/material/" + item.Item_Id + "-" + edition.Edition_Id + ".jpg", item.Item_Id.ToString(), "0");
        }

        /// <summary>
        /// Error result for a campaign name that matches no campaign, shared by the two campaign
        /// reads.
        /// </summary>
        private static OperationResult<T> CampaignNotFound<T>()
        {
            var operationResult = new OperationResult<T>();
            operationResult.AddError(new Error { Description = "کمپین مورد نظر یافت نشد" });
            return operationResult;
        }

        // 0 for no category name, -1 (no rows) for a name no category has
        private int GetCategoryId(string categoryName)
        {
            if (string.IsNullOrEmpty(categoryName))
                return 0;
            // Only categories whose IsMobile is false are matched by title.
            var category = _categoryRepository.Filter(c => c.CategoryTitle == categoryName && c.IsMobile == false).FirstOrDefault();
            return category == null ? -1 : category.Category_Id;
        }

        private IList<SectionDTO> ToSectionDTOs(IEnumerable<Section> sections, int memberId)
        {
            int total;
            // Makes one stored-procedure call per section, each asking for the section's MaxItem
            // rows, or DefRecordCount when MaxItem is null; the totals are not kept.
            return sections.Select(s => new SectionDTO
            {
                Section_Id = s.Section_Id, SectionName = s.SectionName,
                Items = ToItemDTOs(_itemRepository.GetCategoryListByStoreProcedure(1, 0, s.Section_Id, "", s.MaxItem ?? Static.DefRecordCount, "", false, false, false, out total), memberId)
            }).ToList();
        }

        /// <summary>
        /// Maps the rows and wraps the page together with its total.
        /// </summary>
        private OperationResult<Tuple<IList<ItemDTO>, int>> ItemPage<T>(IList<T> rows, int total, int memberId)
        {
            return new OperationResult<Tuple<IList<ItemDTO>, int>> { Result = Tuple.Create(ToItemDTOs(rows, memberId), total) };
        }

        private IList<ItemDTO> ToItemDTOs<T>(IList<T> rows, int memberId)
        {
            // Fill copies each row into a new ItemDTO before the member flags are set on the whole
            // list.
            return WithMemberFlags(rows.Select(r => Fill<ItemDTO>(r)).ToList(), memberId);
        }

        private IList<T> WithMemberFlags<T>(IList<T> items, int memberId) where T : ItemDTO
        {
            // The member's favourites and likes among the list's ids are fetched once, then looked
            // up for each item.
            var own = MemberItems(memberId, items.Select(i => i.Item_Id).ToList());
            foreach (var item in items)
            {
                item.IsFavorite = own[0].Contains(item.Item_Id);
                item.IsLike = own[1].Contains(item.Item_Id);
            }
            return items;
        }

        // the member's favourite and liked items among ids
        private List<int>[] MemberItems(int memberId, List<int> ids)
        {
            // A memberId of 0 or an empty id list skips both queries, so nothing is marked.
            if (memberId == 0 || ids.Count == 0)
                return new[] { new List<int>(), new List<int>() };
            // Index 0 holds favourites and index 1 holds likes, and callers rely on this order. A
            // like counts only when LikedOrNot is true.
            return new[]
            {
                _favoriteRepository.Filter(f => f.Member_Id == memberId && ids.Contains(f.Item_Id)).Select(f => f.Item_Id).ToList(),
                _item_LikeRepository.Filter(l => l.Member.Member_Id == memberId && l.LikedOrNot && ids.Contains(l.Item_Id)).Select(l => l.Item_Id).ToList()
            };
        }

        // copies the properties of source that T has under the same name and type, navigations (virtual) left out
        private static T Fill<T>(object source) where T : new()
        {
            var target = new T();
            foreach (var property in typeof(T).GetProperties().Where(p => p.CanWrite && !p.GetGetMethod().IsVirtual))
            {
                var from = source.GetType().GetProperty(property.Name);
                // A target property with no source property of the same name, or whose type cannot
                // take the source's type (int? can take int, but int cannot take int?), keeps its
                // default value.
                if (from != null && property.PropertyType.IsAssignableFrom(from.PropertyType))
                    property.SetValue(target, from.GetValue(source, null), null);
            }
            return target;
        }
    }
}
