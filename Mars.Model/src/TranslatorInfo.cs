/*
 * Entity holding bio, meta text and a show-in-site flag for a Translator, with a computed image
 * path.
 */
using System;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class TranslatorInfo : BaseEntity<Int32>, IAggregateRoot
    {
        public Int32 TranslatorInfo_Id { get; set; }
        public String bio { get; set; }
        public String MetaDSC { get; set; }
        public bool ShowInSite { get; set; }

        public virtual Translator Translator { get; set; }
        /// <summary>
        /// Goes through the Translator navigation, so it throws NullReferenceException if
        /// Translator is not loaded; id 7 gives CpFolder + "/centralimages/Translator/7/7.jpg".
        /// </summary>
        public string TranslatorImage { get { return Static.CpFolder + @"/centralimages/Translator/" + this.Translator.Translator_Id.ToString() + "/" + this.Translator.Translator_Id.ToString() + ".jpg"; } }

        public override Infrastructure.Notification Validate()
        {
            throw new NotImplementedException();
        }
    }
}
