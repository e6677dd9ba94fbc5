/*
 * Entity for a payment option with title, key title, logo, description, priority, and site
 * visibility and online flags. It also holds the headers and sending links that use it.
 */
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class PaymentType : BaseEntity<int>, IAggregateRoot
    {
        public int PaymentType_Id { get; set; }

        public string Title { get; set; }

        public string KeyTitle { get; set; }

        public bool? ShowInSite { get; set; }

        public string LogoUrl { get; set; }

        public string Desc { get; set; }

        public int Priority { get; set; }

        public bool? IsOnlinePayment { get; set; }

        public virtual IList<IOHeader> IOHeaders { get; set; }
        public IList<Sending_Payment> Sending_Payments { get; set; }
    }
}
