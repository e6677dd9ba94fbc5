using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// A banner of a category or section, shown when enabled, by ascending Priority.
    /// </summary>
    public class Banner : BaseEntity<int>, IAggregateRoot
    {
        public int Banner_Id { get; set; }

        public bool? Enable { get; set; }

        public int? Priority { get; set; }

        public string Title { get; set; }

        public string PicAddr { get; set; }

        public string Link { get; set; }

        public virtual Category Category { get; set; }

        public virtual Section Section { get; set; }
    }
}
