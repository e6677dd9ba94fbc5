/*
 * The top subject level: it names a subject and holds both the items filed directly under it and
 * its MiddleSubject children.
 */
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// Top level of the subject tree.
    /// </summary>
    public class FirstSubject : BaseEntity<int>, IAggregateRoot
    {
        public int FirstSubject_Id { get; set; }

        public string Name { get; set; }

        public virtual IList<Item> Items { get; set; }

        public virtual IList<MiddleSubject> MiddleSubjects { get; set; }
    }
}
