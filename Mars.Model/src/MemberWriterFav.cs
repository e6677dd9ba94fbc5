/*
 * Pairs one Writer with one Member under WriterFav_Id and carries nothing else. Validate performs
 * no checks and returns null.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public class MemberWriterFav : BaseEntity<int>, IAggregateRoot
    {
        #region properties
        public int WriterFav_Id { get; set; }
        public virtual Writer Writer { get; set; }
        public virtual Member Member { get; set; }
        #endregion
        public override Notification Validate()
        {
            return null;
        }
    }
}
