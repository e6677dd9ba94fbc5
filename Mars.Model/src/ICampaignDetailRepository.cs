/*
 * CampaignDetail repository keyed by int, adding a yes/no check for an item id.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface ICampaignDetailRepository : IRepository<CampaignDetail,int> , IReadOnlyRepository<CampaignDetail , int>
    {
        bool hasCampaign(int Item_id);
    }
}
