namespace Mars.Model.PluginContracts
{
    /// <summary>
    /// ارائه جزئیاتی از یک قلم نوبت
    /// </summary>
    public interface INoBookProduct
    {
        /// <summary>
        /// قیمت فروش
        /// </summary>
        double SalePrice { get; set; }

        /// <summary>
        /// در صورت امکان درصد تخفیف را میبخشند
        /// </summary>
        double? DiscountPercent { get; set; }

        /// <summary>
        /// تعداد موجودی
        /// </summary>
        int StoreQuantity { get; set; }
    }
}
