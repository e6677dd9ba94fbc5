/*
 * Pairs one Member with one Translator under TranslatorFav_Id and holds no further data. Validate
 * returns null without checks.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public class MemberTranslatorFav : BaseEntity<int>, IAggregateRoot
    {
        #region properties
        public int TranslatorFav_Id { get; set; }
        public virtual Member Member { get; set; }
        public virtual Translator Translator { get; set; }
        #endregion
        public override Notification Validate()
        {
            return null;
        }
    }
}
