/*
 * Entity for one visit record: a string date, an optional time and page id, client IP, referrer,
 * browser and OS, plus Member and Device links.
 */
using Mars.Infrastructure;
using System;
using System.Web;

namespace Mars.Model
{
    public class Statistic : BaseEntity<int>, IAggregateRoot
    {
        /// <summary>
        /// S_Id is a long, while the base entity key type is int.
        /// </summary>
        public long S_Id { get; set; }
        public string pDate { get; set; }
        public DateTime? Time { get; set; }
        public short? Page_Id { get; set; }
        public string IP { get; set; }
        public string UrlReferrer { get; set; }
        public string Browser { get; set; }
        public string OS { get; set; }
        public virtual Member Member { get; set; }
        public virtual Device Device { get; set; }
        public override Notification Validate()
        {
            throw new NotImplementedException();
        }
    }
}
