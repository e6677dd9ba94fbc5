/*
 * Repository for SMS texts, found by SmsText_Id or by their Type value.
 * GetFeatureValueByFeaturename returns only the Text of the row whose Type matches.
 */
#region

using System.Linq;
using Mars.Model;

#endregion

namespace Mars.Repository.EF
{
    public class SMSTextRepository : Repository<SmsText, int>, ISMSTextRepository
    {
        public SMSTextRepository(EFUnitOfWork uow) : base(uow) { }

        public override SmsText FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.SmsText_Id == Id);
        }

        public SmsText FindByName(string name)
        {
            return GetObjectSet().FirstOrDefault(it => it.Type == name);
        }

        public override string GetEntitySetName()
        {
            return "Feature";
        }

        public override IQueryable<SmsText> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<SmsText>();
        }

        /// <summary>
        /// Uses the same Type match as FindByName. When no row has that type, sms is null and
        /// reading Text throws a NullReferenceException instead of returning null.
        /// </summary>
        public string GetFeatureValueByFeaturename(string featureName)
        {
            var sms = GetObjectSet().FirstOrDefault(it => it.Type == featureName);
            return sms.Text;
        }
    }
}
