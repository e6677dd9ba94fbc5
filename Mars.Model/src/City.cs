using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// A city of a province; DistanceType_Id picks its sending price band.
    /// </summary>
    public class City : BaseEntity<int>, IAggregateRoot
    {
        public int City_Id { get; set; }

        public string CityName { get; set; }

        public int? DistanceType_Id { get; set; }

        public virtual Province Province { get; set; }

        public virtual IList<Region> Regions { get; set; }
    }
}
