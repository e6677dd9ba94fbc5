using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// A sales campaign; dates are Persian "yyyy/MM/dd" strings and times "HH:mm" strings.
    /// </summary>
    public class Campaign : BaseEntity<int>, IAggregateRoot
    {
        public int Campaign_Id { get; set; }

        public string CampaignTitle { get; set; }

        public string CampaignDesc { get; set; }

        public bool? Enable { get; set; }

        public string StartDate { get; set; }

        public string StartTime { get; set; }

        public string FinishDate { get; set; }

        public string FinishTime { get; set; }

        public virtual IList<CampaignDetail> CampaignDetails { get; set; }
    }
}
