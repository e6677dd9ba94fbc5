/*
 * Defines a delivery schedule record with a title, description, display flag, creation date and
 * priority. It links to the IO headers that use it and to sending-type pairings through
 * Sending_DeliverySchedule. Validate returns null.
 */
using System;
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class DeliverySchedule : BaseEntity<int>, IAggregateRoot
    {
        #region properties
        public int Schedule_Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public bool? ShowInSite { get; set; }
        public DateTime? CreateDate { get; set; }
        public int? Priority { get; set; }
        public virtual IList<IOHeader> IOHeaders { get; set; }
        public IList<Sending_DeliverySchedule> Sending_DeliverySchedules { get; set; }
        #endregion
        public override Notification Validate()
        {
            return null;
        }
    }
}
