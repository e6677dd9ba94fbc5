/*
 * Entity for one SMS record: receiving number, subject, text, send date and time, and a delivered
 * flag.
 */
using Mars.Infrastructure;
using System;
using System.Web;

namespace Mars.Model
{
    public class SMS : BaseEntity<int>, IAggregateRoot
    {
        public int SMS_Id { get; set; }
        public string ReciveNumber { get; set; }
        public string SMSSubject { get; set; }
        public string SMSText { get; set; }
        /// <summary>
        /// SendDate and SendTime are strings, not DateTime, so their format is set by whatever code
        /// writes them.
        /// </summary>
        public string SendDate { get; set; }
        public string SendTime { get; set; }
        public bool Deliverd { get; set; }
        public override Notification Validate()
        {
            throw new NotImplementedException();
        }
    }
}
