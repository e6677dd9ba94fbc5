/*
 * Stores one key and value string pair under a short identity. Validate returns null.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public class SiteData : BaseEntity<short>, IAggregateRoot
    {
        public string key { get; set; }
        public string value { get; set; }

        public override Notification Validate()
        {
            return null;
        }
    }

}
