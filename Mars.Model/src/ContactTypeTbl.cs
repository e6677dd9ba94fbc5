using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// The subject a contact message is filed under.
    /// </summary>
    public class ContactTypeTbl : BaseEntity<int>, IAggregateRoot
    {
        public int ContactType_Id { get; set; }

        public string Title { get; set; }

        public virtual IList<Contact> Contacts { get; set; }
    }
}
