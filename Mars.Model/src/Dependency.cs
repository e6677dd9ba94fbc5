/*
 * Entity that pairs an Item navigation with a separate DependentItem_Id value.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public class Dependency  : BaseEntity<int>, IAggregateRoot
    {
        public int Dependency_Id { get; set; }
        public int DependentItem_Id { get; set; }
        public virtual Item Item { get; set; }
    }
}
