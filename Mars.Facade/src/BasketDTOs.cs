/*
 * Plain data carriers passed between the shop facade and its callers: basket lines with their
 * worked-out prices, an order header with its lines, an extra payment against an existing order,
 * and lists of sending costs, banks, gift texts, orders and order items. They hold no logic.
 * BookFacade fills BasketDTO in ToBasketDTO, and it reads IOHeaderDTO and EmergencyPayDto when it
 * saves orders.
 */
using System.Collections.Generic;

namespace Mars.Facade
{
    /// <summary>
    /// One basket line. Edition_Id 0 means the line has no edition. Basket_Id and Member_Id are 0
    /// for lines priced from a guest's cookie list rather than read from storage.
    /// </summary>
    public class BasketDTO
    {
        public int Basket_Id { get; set; }
        public int Member_Id { get; set; }
        public int Item_Id { get; set; }
        public string ItemName { get; set; }
        public int Edition_Id { get; set; }
        public int Quantity { get; set; }
        /// <summary>
        /// Unit price before discount. It is the edition's SalePrice, else the item's NoBook
        /// SalePrice, else 0.
        /// </summary>
        public decimal? SalePrice { get; set; }
        public int DiscountPercent { get; set; }
        /// <summary>
        /// Worked example with SalePrice 50000, DiscountPercent 10 and Quantity 2:
        /// PriceWithDiscount is 45000 per unit, Discount is 10000 for the whole line,
        /// PriceWithDiscountT is 4500 and TotalPrice is 100000, the undiscounted line total.
        /// </summary>
        public decimal Discount { get; set; }
        public decimal PriceWithDiscount { get; set; }
        public decimal PriceWithDiscountT { get; set; }
        public decimal TotalPrice { get; set; }
        /// <summary>
        /// Unit weight of the edition, else of the NoBook, else 0, multiplied by Quantity.
        /// </summary>
        public int TotalWeight { get; set; }
    }

    /// <summary>
    /// Order as submitted for saving. Its money fields are stored as given and are not recomputed
    /// from IODetails.
    /// </summary>
    public class IOHeaderDTO
    {
        public int Member_Id { get; set; }
        public string EncryptedMember_Id { get; set; }
        /// <summary>
        /// Used only for signed-in members, and it must be one of that member's addresses; any
        /// other id leaves the order without an address.
        /// </summary>
        public int Address_Id { get; set; }
        public int Bank_Id { get; set; }
        /// <summary>
        /// An id of 0 or less means no voucher. A positive id must be free, or a member's order is
        /// refused; guest orders ignore it.
        /// </summary>
        public int BonNumber_Id { get; set; }
        public int SendingType_Id { get; set; }
        public int PaymentType_Id { get; set; }
        public int Deliveryscedule_Id { get; set; }
        public string Desc { get; set; }
        public string GiftMessage { get; set; }
        public decimal Discount { get; set; }
        public decimal OtherCost { get; set; }
        public decimal Payment { get; set; }
        public decimal TotalPrice { get; set; }
        public bool Editable { get; set; }
        public string BasketCookie { get; set; }
        /// <summary>
        /// The list must not be empty, and every line must be covered by stock, or the order is
        /// refused.
        /// </summary>
        public IList<IODetailDTO> IODetails { get; set; }
    }

    public class IODetailDTO
    {
        public int Item_Id { get; set; }
        public int Edition_Id { get; set; }
        public int Quantity { get; set; }
        public decimal Price { get; set; }
        public int DiscountPercent { get; set; }
        public decimal RowSum { get; set; }
    }

    /// <summary>
    /// A further payment against an existing order of the same member. Payment must be above 0.
    /// </summary>
    public class EmergencyPayDto
    {
        public int IOHeader_Id { get; set; }
        public int Member_Id { get; set; }
        public decimal Payment { get; set; }
        public string Description { get; set; }
    }

    public class SendingCostViewModel
    {
        public int SendingType_Id { get; set; }
        public string SendingTypeTitle { get; set; }
        public decimal CostWithDiscount { get; set; }
        public string Description { get; set; }
    }

    public class BankDTO
    {
        public int Bank_Id { get; set; }
        public string Title { get; set; }
        public string LogoUrl { get; set; }
    }

    public class GiftTextDTO
    {
        public int GiftText_Id { get; set; }
        public string Text { get; set; }
    }

    public class OrderDetailDTO
    {
        public int IOHeader_Id { get; set; }
        public string pDate { get; set; }
        public decimal? Payment { get; set; }
        public string RefCode { get; set; }
        public string ResCode { get; set; }
    }

    public class OrderItemDTO
    {
        public string MemberToken { get; set; }
        public string MemberName { get; set; }
        public string MemberFamily { get; set; }
        public string MemberTell { get; set; }
        public string MemberMobile { get; set; }
        public string MemberPostalCode { get; set; }
        public string MemberAddress { get; set; }
        public string MemberDesc { get; set; }
        public string ItemName { get; set; }
        public string ItemWriter { get; set; }
        public string ItemTranslator { get; set; }
        public string ItemMaker { get; set; }
        public string ItemDesc { get; set; }
        public int RequestCount { get; set; }
    }
}
