/*
 * Names a province within a Country and lists its Cities, forming one step of the Country,
 * Province, City chain. Validate returns null.
 */
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class Province : BaseEntity<int>, IAggregateRoot
    {
        #region propeties
        public int Province_Id { get; set; }
        public string ProvinceName { get; set; }
        public virtual IList<City> Cities { get; set; }
        public virtual Country Country { get; set; }
        #endregion
        public override Notification Validate()
        {
            return null;
        }
    }
}
