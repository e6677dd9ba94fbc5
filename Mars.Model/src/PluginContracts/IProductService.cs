using System.Collections.Generic;

namespace Mars.Model.PluginContracts
{
    /// <summary>
    /// Supplier plugins implement this contract; Name identifies the plugin to the store.
    /// </summary>
    public interface IProductService
    {
        /// <summary>
        /// نام سیستم تولید کننده شماره یگانه
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Free text shown alongside Name; the contract sets no format for it.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// ارائه یک صاحب شماره یگانه
        /// </summary>
        IProduct GetProduct(string isbn, string userName, string pass, string pluginName, string description);

        /// <summary>
        /// چک کردن موجودی
        /// </summary>
        int GetQuantity(string isbn);

        /// <summary>
        /// دریافت سی تمامی اقلامی که در برنامه
        /// دارای حساب کاربری هستند
        /// </summary>
        IEnumerable<IProduct> GetAllItems();
    }
}
