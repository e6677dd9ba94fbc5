/*
 * A content page entity keyed by Content_Id, filed under a ContentPageType.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public class ContentPage : BaseEntity<int>, IAggregateRoot
    {
        public int Content_Id { get; set; }

        public virtual ContentPageType ContentPageType { get; set; }
    }
}
