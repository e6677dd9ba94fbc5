using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// A site category with its first subjects. Desc looks like "key=value#..." and, for a
    /// "Language" category, Table_Id holds comma-separated language ids.
    /// </summary>
    public class Category : BaseEntity<int>, IAggregateRoot
    {
        public int Category_Id { get; set; }

        public string CategoryTitle { get; set; }

        public bool IsMobile { get; set; }

        public string Desc { get; set; }

        public string Table_Id { get; set; }

        public virtual IList<FirstSubject> FirstSubjects { get; set; }

        public virtual IList<Section> Sections { get; set; }
    }
}
