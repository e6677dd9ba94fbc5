/*
 * Describes sending methods. SendingType carries a title, an active flag and an optional price,
 * links to IO headers, delivery schedules and payments, and may belong to a SendWeightType.
 * SendWeightType groups SendPrice rows, and each row gives a price for a weight range and a
 * DistanceType.
 */
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class SendingType : BaseEntity<int>, IAggregateRoot
    {
        #region properties
        public int SendingType_Id { get; set; }
        public string SendingTypeTitle { get; set; }
        public bool? IsActive { get; set; }
        /// <summary>
        /// This is a nullable decimal, unlike the string Price on SendPrice.
        /// </summary>
        public decimal? Price { get; set; }
        public bool? IsPeyk { get; set; }
        public string Desc { get; set; }
        public string Description { get; set; }
        public bool? IsSendWeightType { get; set; }

        public virtual IList<IOHeader> IOHeaders { get; set; }
        public virtual SendWeightType  SendWeightType { get; set; }
        public virtual IList<Sending_DeliverySchedule> Sending_DeliverySchedules { get; set; }
        public virtual IList<Sending_Payment> Sending_Payments { get; set; }
        public bool? DisableInSourceCity { get; set; }
        #endregion
        public override Notification Validate()
        {
            return null;
        }
    }

    /// <summary>
    /// Unlike the other entities, SendPrice and SendWeightType do not derive from BaseEntity and
    /// have no Validate method.
    /// </summary>
    public class SendPrice
    {
        public int Id { get; set; }
        /// <summary>
        /// Weights and price are strings, so comparing them numerically needs parsing first.
        /// </summary>
        public string MinWeight { get; set; }
        public string MaxWeight { get; set; }
        public string Price { get; set; }
        public  virtual DistanceType DistanceType { get; set; }
        public  virtual SendWeightType SendWeightType { get; set; }
    }
    public class SendWeightType
    {

        public int WeightType_Id { get; set; }
        public string WeightType { get; set; }
        public bool? ShowInSite { get; set; }
        public virtual IList<SendPrice> SendPrices { get; set; }
        public  virtual IList<SendingType> SendingTypes { get; set; }
    }
   
}
