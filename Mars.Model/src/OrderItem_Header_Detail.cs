/*
 * Models an order request. OrderItem_Header holds the requester's name, contact details, address,
 * request date and Checked flag, and owns a list of OrderItem_Detail lines. Each line points back
 * to its header, describes the requested item in text, counts the request and carries an
 * OrderStatuseType, whose own list gathers the lines in that status. Dates and times are kept as
 * strings throughout.
 */
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class OrderItem_Detail : BaseEntity<int>, IAggregateRoot
    {
        #region properties

        public int OrderItemDetail_Id { get; set; }
        public  virtual OrderItem_Header OrderItem_Header { get; set; }
        /// <summary>
        /// The item's name, writer, translator and maker are stored as text alongside the Item and
        /// Edition references, so a line holds a description independent of them.
        /// </summary>
        public  string ItemName { get; set; }
        public  string ItemWriter { get; set; }
        public  string ItemTranslator { get; set; }
        public  string ItemMaker { get; set; }
        public  string ItemDesc { get; set; }
        public  int RequestCount { get; set; }
        public virtual  OrderStatuseType OrderStatuseType { get; set; }
        public  string CreateDate { get; set; }
        public  string CreateTime { get; set; }
        public  string CheckDate { get; set; }
        public virtual Item Item { get; set; }
        public virtual Edition Edition { get; set; }
        #endregion
        public override Notification Validate()
        {
            return null;
        }
    }

    public class OrderItem_Header : BaseEntity<int>, IAggregateRoot
    {
        #region properties

        public int OrderHeader_Id { get; set; }
        public string MemberName { get; set; }
        public string MemberFamily { get; set; }
        public string MemberTell { get; set; }
        public string MemberMobile { get; set; }
        public string MemberPostalCode { get; set; }
        public string memberAddres { get; set; }
        public string MemberDesc { get; set; }
        public string RequestDate { get; set; }
        public string RequestTime { get; set; }
        public string LastRequestdate { get; set; }
        public bool Checked { get; set; }
        /// <summary>
        /// This is a concrete List rather than the IList used by most entities here; each detail
        /// points back through its OrderItem_Header property.
        /// </summary>
        public virtual List<OrderItem_Detail> OrderItem_Detail { get; set; }
        public virtual Member Member { get; set; }
        public bool? MobileIO { get; set; }
        #endregion

        public override Notification Validate()
        {
            return null;
        }
    }

    public class OrderStatuseType : BaseEntity<int>, IAggregateRoot
    {
        #region properties

        /// <summary>
        /// A plain Id rather than the Type_Id naming used elsewhere.
        /// </summary>
        public int Id { get; set; }
        public string Status { get; set; }
        public string Message { get; set; }
        public virtual List<OrderItem_Detail> OrderItem_Details { get; set; }
        #endregion
        public override Notification Validate()
        {
            return null;
        }
    }
}
