using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// A message sent through the contact form.
    /// </summary>
    public class Contact : BaseEntity<int>, IAggregateRoot
    {
        public int Id { get; set; }

        public virtual ContactTypeTbl ContactTypeTbl { get; set; }
    }
}
