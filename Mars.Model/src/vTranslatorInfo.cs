/*
 * Flat translator row with a name, bio, meta text, priority and book quantity, plus a computed
 * image path.
 */
using Mars.Infrastructure;
using System;
using System.Web;

namespace Mars.Model
{
    public class vTranslatorInfo : BaseEntity<int>, IAggregateRoot
    {
        public int Translator_Id { get; set; }
        public string Name { get; set; }
        public string bio { get; set; }
        public string MetaDSC { get; set; }
        public int Priority { get; set; }
        /// <summary>
        /// Built from the flat Translator_Id, so no navigation needs loading; 7 gives CpFolder +
        /// "/centralimages/Translator/7/7.jpg".
        /// </summary>
        public string TranslatorImage { get { return Static.CpFolder + @"/centralimages/Translator/" + Translator_Id.ToString() + "/" + Translator_Id.ToString() + ".jpg"; } }

        public int bookQuantity { get; set; }
        public override Notification Validate()
        {
            throw new NotImplementedException();
        }
    }
}
