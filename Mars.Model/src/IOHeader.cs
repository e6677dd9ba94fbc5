/*
 * Header record with totals, payment, discount, status flags and gift text. It links to a member,
 * an address, payment and sending choices, its detail lines, and parent and child headers. Its two
 * validators gather every failed check into one Notification instead of stopping at the first, so
 * a caller sees all errors together. Validate requires an Address with an accepted city and a
 * Member. ValidateFastRegister needs neither and asks for a non-empty Desc instead. Both run the
 * base XSS check first, then the gift length, receipt code and line quantity checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class IOHeader : BaseEntity<int>, IAggregateRoot
    {
        public int IOHeader_Id { get; set; }

        public string pDate { get; set; }

        public DateTime? Time { get; set; }

        public decimal? TotalPrice { get; set; }

        public decimal? Payment { get; set; }

        public int? LocalFactor_Id { get; set; }

        public decimal? Discount { get; set; }


        /// <summary>
        /// Marked with XSSAttack, like GiftMessage, and both validators call base.CheckXSSAttack
        /// before their own rules.
        /// </summary>
        [XSSAttack]
        public string Desc { get; set; }

        public string RefCode { get; set; }

        public string ResCode { get; set; }

        public byte? Type_Id { get; set; }

        public bool? IsGoBank { get; set; }

        public byte? LocalStatus { get; set; }

        public byte? SendingStatus { get; set; }

        public bool? Rejected { get; set; }

        public bool? Canceled { get; set; }

        public bool? Refund { get; set; }

        public bool? MobileIO { get; set; }

        public bool? Editable { get; set; }

        public decimal OtherCost { get; set; }

        [XSSAttack]
        public string GiftMessage { get; set; }

        public Int16? OutPutCode { get; set; }

        public string postalNumber { get; set; }

        public virtual Bank Bank { get; set; }

        public virtual BonNumber BonNumber { get; set; }

        public virtual IList<IODetail> IODetails { get; set; }

        /// <summary>
        /// Child headers of this one. IOHeaderParent points the other way.
        /// </summary>
        public virtual IList<IOHeader> IOHeaderRecursive { get; set; }

        public virtual IOHeader IOHeaderParent { get; set; }

        public virtual Member Member { get; set; }

        public virtual SendingType SendingType { get; set; }

        public virtual Address Address { get; set; }

        public virtual PaymentType PaymentType { get; set; }

        public virtual DeliverySchedule DeliverySchedule { get; set; }
     
        public virtual CpAdmin CpAdmin { get; set; }

        public int MinFactorPriceFreeSend { get; set; }

        public string Description { get; set; }

        public override Notification Validate()
        {
            var res = new Notification();

            base.CheckXSSAttack(res);

            // The limit tested is 4000 characters, so a 4000-character message passes and a
            // 4001-character one is rejected.
            if (!string.IsNullOrEmpty(GiftMessage) && GiftMessage.Length > 4000)
            {
                res.AddError(new Error() { Description = "طول متن هدیه حداکثر میتواند 600 کاراکتر باشد" });
            }
            if (Address == null)
            {
                res.AddError(new Error() { Description = "برای خرید شما آدرس ثبت نشده است" });
            }
            // The Address null test runs first, so this lookup is reached only when an Address
            // exists. The city name is compared with the fixed literal shown.
            if (Address != null && Address.City.CityName == "نامشخص")
            {
                res.AddError(new Error() { Description = "شهر وارد شده معتبر نیست" });
            }
            if (Member == null)
            {
                res.AddError(new Error() { Description = "شما از سیستم خارج شده اید" });
            }

            // Only an empty ResCode adds this error, and a null ResCode passes.
            if (this.ResCode == "")
            {
                res.AddError(new Error() { Description = "مشکل در ساخت رسید دیجیتالی سایت،مراحل را تکرار کنید" });
            }

            // Quantity is nullable, and a null compares false with <= 0, so the explicit null test
            // is needed to reject lines with no quantity.
            if (this.IODetails.Any(it => it.Quantity <= 0 || it.Quantity == null))
            {
                res.AddError(new Error() { Description = "تعداد کالای انتخاب شده معتبر نیست، لطفا مراحل خرید را مجددا از سبد خرید تکرار کنید" });
            }

            return res;
        }

        /// <summary>
        /// Repeats Validate's checks except the Address, city and Member tests. It requires Desc
        /// instead.
        /// </summary>
        public Notification ValidateFastRegister()
        {
            var res = new Notification();

            base.CheckXSSAttack(res);

            if (!string.IsNullOrEmpty(GiftMessage) && GiftMessage.Length > 4000)
            {
                res.AddError(new Error() { Description = "طول متن هدیه حداکثر میتواند 600 کاراکتر باشد" });
            }
            // Reuses the same error text as the missing-Address check in Validate.
            if (Desc == null || Desc == "")
            {
                res.AddError(new Error() { Description = "برای خرید شما آدرس ثبت نشده است" });
            }

            if (this.ResCode == "")
            {
                res.AddError(new Error() { Description = "مشکل در ساخت رسید دیجیتالی سایت،مراحل را تکرار کنید" });
            }

            if (this.IODetails.Any(it => it.Quantity <= 0 || it.Quantity == null))
            {
                res.AddError(new Error() { Description = "تعداد کالای انتخاب شده معتبر نیست، لطفا مراحل خرید را مجددا از سبد خرید تکرار کنید" });
            }

            return res;
        }
    }
}
