using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// How far a city is from the store; sending prices are set per distance type.
    /// </summary>
    public class DistanceType : BaseEntity<int>, IAggregateRoot
    {
        public int DistanceType_Id { get; set; }

        public virtual IList<SendPrice> SendPrices { get; set; }
    }
}
