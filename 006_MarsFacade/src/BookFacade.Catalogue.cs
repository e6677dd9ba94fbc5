using System;
using System.Collections.Generic;
using System.Net.Http;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Facade
{
    public partial class BookFacade
    {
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

        public OperationResult<IList<Item>> GetItemByHistory()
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

        public OperationResult<double?> UpdateItemScore(int item_Id, int score)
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

        public void ChangePic()
        {
            throw new NotImplementedException();
        }
    }
}
