using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// A payment bank; only ShowInSite ones are offered.
    /// </summary>
    public class Bank : BaseEntity<int>, IAggregateRoot
    {
        public int Bank_Id { get; set; }

        public string Title { get; set; }

        public string LogoUrl { get; set; }

        public bool? ShowInSite { get; set; }

        public virtual IList<IOHeader> IOHeaders { get; set; }
    }
}
