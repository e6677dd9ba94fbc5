/*
 * Pairs one Member with one Maker; Maker.MemberMakerFavs lists these pairs from the maker side.
 * Validate returns null.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public class MemberMakerFav : BaseEntity<int>, IAggregateRoot
    {
        #region properties
        public int MakerFav_Id { get; set; }
        public virtual Member Member { get; set; }
        public virtual Maker Maker { get; set; }
        #endregion

        public override Notification Validate()
        {
            return null;
        }
    }
}
