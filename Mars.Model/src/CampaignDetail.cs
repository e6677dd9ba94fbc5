using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// An item taking part in a campaign.
    /// </summary>
    public class CampaignDetail : BaseEntity<int>, IAggregateRoot
    {
        public int CampaignDetail_Id { get; set; }

        public virtual Campaign Campaign { get; set; }

        public virtual Item Item { get; set; }
    }
}
