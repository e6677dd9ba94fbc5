/*
 * Campaign repository keyed by int. It joins the writable and read-only contracts and adds
 * campaign lookups by item, by name and by active state. It also declares a paged listing of one
 * campaign's items that reports its count through an out parameter.
 */
using Mars.Infrastructure;
using System.Collections.Generic;

namespace Mars.Model
{
    public interface ICampaignRepository : IRepository<Campaign, int> , IReadOnlyRepository<Campaign , int>
    {
        List<Campaign> ActiveCampaign();
        List<Campaign> GetCampaignByItem(int edition_Id, Item ItemObj);
        IList<SiteSearchNormalResult> GetCampaignItem(int pageNumber
            , int campaignId
            , int recordCount
            , string sortType
            , bool sortOrder
            , bool withInventoryOnly
            , bool withMedalsOnly
            , out int countResult);

        Campaign GetCampaignByName(string Name);

        bool HasActiveCampaign(int Item_Id);
    }
}
