/*
 * Entity linking an Item and an Edition to a station id and a workstation id, with nullable stop
 * and active flags and a deactivation reason id.
 */
using Mars.Infrastructure;
using System;
using System.Web;

namespace Mars.Model
{
    public class Item_Station : BaseEntity<int> , IAggregateRoot
    {
        public int Station_Id { get; set; }
        public short WorkStation_Id { get; set; }
        /// <summary>
        /// StopOrder and NonActive are bool?, so null is a third state apart from false, and
        /// readers must decide how to treat it.
        /// </summary>
        public bool? StopOrder { get; set; }
        public bool? NonActive { get; set; }
        public short? DeactiveReason_Id { get; set; }

        public virtual Edition Edition { get; set; }
        public virtual Item Item { get; set; }
        public override Notification Validate()
        {
            throw new NotImplementedException();
        }
    }
}
