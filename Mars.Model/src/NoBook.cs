/*
 * Adds pricing, weight, picture and display data to an Item, keyed by Item_Id alongside the Item
 * navigation property. Validate returns null.
 */
using System;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class NoBook : BaseEntity<int>, IAggregateRoot
    {
        #region propeties
        public int Item_Id { get; set; }
        public int? Pic_Id { get; set; }
        /// <summary>
        /// BasicPrice and SalePrice are whole integers while DefaultDiscount is a double; no price
        /// is computed from the discount in this class.
        /// </summary>
        public int BasicPrice { get; set; }
        public int SalePrice { get; set; }
        public int? TamamPrice { get; set; }
        public string Desc { get; set; }
        public double DefaultDiscount { get; set; }
        public int? user_Id { get; set; }
        public int? Weight { get; set; }
        public string pDate { get; set; }
        public string PicAddr { get; set; }
        public DateTime? EDate { get; set; }
        public virtual Item Item { get; set; }
        public bool? NoBookShowInSite { get; set; }
        public int? NoBookQuantity { get; set; }
        #endregion
        public override Notification Validate()
        {
            return null;
        }
    }
}
