/*
 * Join entity linking a SendingType to a DeliverySchedule, identified by an int RowId, though its
 * base entity key type is short.
 */
using Mars.Infrastructure;
using System;
using System.Web;

namespace Mars.Model
{
    public class Sending_DeliverySchedule : BaseEntity<short> , IAggregateRoot
    {
        public int RowId { get; set; }
        public virtual DeliverySchedule DeliverySchedule { get; set; }
        public virtual SendingType SendingType { get; set; }

        public override Notification Validate()
        {
            throw new NotImplementedException();
        }
    }
}
