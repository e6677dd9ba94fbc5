/*
 * Entity for a middle subject level with a name, a priority, a position, and lists of FirstSubject
 * and SecSubject entities.
 */
using Mars.Infrastructure;
using System;
using System.Collections.Generic;

namespace Mars.Model
{
    public class MiddleSubject : BaseEntity<int>, IAggregateRoot
    {
        public Int32 midSubject_Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Priority and Position are int?, so readers must allow for null.
        /// </summary>
        public Int32? Priority { get; set; }
        public Int32? Position { get; set; }

        public virtual IList<FirstSubject> FirstSubjects { get; set; }
        public virtual IList<SecSubject> SecSubjects { get; set; }

        public override Infrastructure.Notification Validate()
        {
            throw new NotImplementedException();
        }
    }
}
