/*
 * Entity for a translator with names, bio and meta text and an optional Active flag. It links to
 * items, info records and member favourites and computes an image path.
 */
using System;
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class Translator : BaseEntity<Int32>, IAggregateRoot
    {
        public Int32 Translator_Id { get; set; }
        public String Name { get; set; }
        public string Desc { get; set; }
        public string WithOutSpace { get; set; }
        public string Bio { get; set; }
        public Boolean? Active { get; set; }
        public String MetaDSC { get; set; }
        public string Description { get; set; }

        public virtual IList<Item> Items { get; set; }
        public virtual IList<TranslatorInfo> TranslatorInfos { get; set; }
        public virtual IList<MemberTranslatorFav> MemberTranslatorFavs { get; set; }
        /// <summary>
        /// Uses Translator_Id directly, so no navigation needs loading: 7 gives CpFolder +
        /// "/centralimages/Translator/7/7.jpg", the same path TranslatorInfo.TranslatorImage
        /// builds.
        /// </summary>
        public string ImageAddress { get { return Static.CpFolder + @"/centralimages/Translator/" + Translator_Id.ToString() + "/" + Translator_Id.ToString() + ".jpg"; } }

        public override Infrastructure.Notification Validate()
        {
            return null;
        }
    }
}
