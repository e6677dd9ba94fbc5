/*
 * Models a news entry with titles, an enable flag, string date and time, optional eDate, picture
 * addresses, an abstract and a source link. It also holds the NewsType rows attached to it, and
 * both classes return null from Validate.
 */
using System;
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class News : BaseEntity<int>, IAggregateRoot
    {
        #region propeties
        public int News_Id { get; set; }
        public string Title { get; set; }
        public string NewsTitle { get; set; }
        public int User_Id { get; set; }
        public bool Enable { get; set; }
        public string pDate { get; set; }
        public string pTime { get; set; }
        public DateTime? eDate { get; set; }
        public string SmallPicAddr { get; set; }
        public string LargePicAddr { get; set; }
        public string Abstract { get; set; }
        public string SourceLink { get; set; }
        public virtual IList<NewsType> NewsTypes { get; set; }
        #endregion
        public override Notification Validate()
        {
            return null;
        }
    }
    /// <summary>
    /// Each NewsType points to a single News through its News property, while News holds the list.
    /// </summary>
    public class NewsType : BaseEntity<byte>, IAggregateRoot
    {
        #region propeties
        /// <summary>
        /// A byte key limits ids to the range 0 through 255.
        /// </summary>
        public byte NewsType_Id { get; set; }
        public string NewsTypeTitle { get; set; }
        public virtual News News { get; set; }
        #endregion
        public override Notification Validate()
        {
            return null;
        }
    }
}
