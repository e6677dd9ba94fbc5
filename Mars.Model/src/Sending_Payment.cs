/*
 * Join entity pairing a SendingType with a PaymentType; RowId is an int while the base entity key
 * type is short.
 */
using Mars.Infrastructure;
using System;

namespace Mars.Model
{
    public class Sending_Payment : BaseEntity<short> , IAggregateRoot
    {
        public int RowId { get; set; }

        public virtual PaymentType PaymentType { get; set; }
        public virtual SendingType SendingType { get; set; }

        public override Notification Validate()
        {
            throw new NotImplementedException();
        }
    }
}
