/*
 * Defines a section, optionally bound to a Category and given an optional MaxItem, that holds
 * SectionDetail entries and banners. Each SectionDetail can point to an Item, Edition or NoBook,
 * with a Selected flag and an optional EDate. Neither class validates.
 */
using System;
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class Section : BaseEntity<int>, IAggregateRoot
    {
        #region propeties
        public int Section_Id { get; set; }
        public string SectionName { get; set; }
        public bool? UnRemovable { get; set; }
        public int? Category_Id { get; set; }
        /// <summary>
        /// Nothing in this class checks MaxItem against the number of SectionDetails.
        /// </summary>
        public int? MaxItem { get; set; }
        public virtual IList<SectionDetail> SectionDetails { get; set; }
        public virtual IList<Banner> Banners { get; set; }
        public virtual Category Category { get; set; }
        #endregion
        public override Notification Validate()
        {
            return null;
        }
    }
    public class SectionDetail : BaseEntity<int>, IAggregateRoot
    {
        #region propeties

        public int SectionDetail_Id { get; set; }
        public virtual Section Section { get; set; }
        public virtual Item Item { get; set; }
        public virtual Edition Edition { get; set; }
        public virtual NoBook NoBook { get; set; }
        public bool? Selected { get; set; }
        public DateTime? EDate { get; set; }
        #endregion
        public override Notification Validate()
        {
            return null;
        }
    }
}
