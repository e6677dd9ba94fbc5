/*
 * Holds an advert with no rules of its own, so Validate answers null from BaseEntity; its start
 * and finish pair Persian date strings with DateTime times.
 */
using System;
using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// An advert shown between its start and finish; dates are Persian "yyyy/MM/dd" strings.
    /// </summary>
    public class Adver : BaseEntity<int>, IAggregateRoot
    {
        public int Adver_Id { get; set; }

        public bool? Active { get; set; }

        public string StartDate { get; set; }

        /// <summary>
        /// Unlike Campaign's "HH:mm" strings, this time is a DateTime.
        /// </summary>
        public DateTime StartTime { get; set; }

        public string FinishDate { get; set; }

        public DateTime FinishTime { get; set; }

        public int? Priority { get; set; }

        public string Title { get; set; }

        public string PicAddr { get; set; }

        public string Link { get; set; }

        public virtual AdverType AdverType { get; set; }

        public virtual Category Category { get; set; }
    }
}
