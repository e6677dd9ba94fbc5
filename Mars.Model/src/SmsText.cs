/*
 * Entity for a stored SMS text with a type, the text, a description and an Active flag;
 * ISMSTextRepository looks these up by name.
 */
using Mars.Infrastructure;
using System;
using System.Web;

namespace Mars.Model
{
    public class SmsText : BaseEntity<int>, IAggregateRoot
    {
        public int SmsText_Id { get; set; }
        public string Type { get; set; }
        public string Text { get; set; }
        public string Description { get; set; }
        public bool Active { get; set; }

        public override Notification Validate()
        {
            throw new NotImplementedException();
        }
    }
}
