/*
 * An album entity keyed by Album_Id, with a nullable Enable flag.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public class Album : BaseEntity<int>, IAggregateRoot
    {
        public int Album_Id { get; set; }

        public bool? Enable { get; set; }
    }
}
