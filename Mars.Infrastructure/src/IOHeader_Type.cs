using System.Linq;

namespace Mars.Infrastructure
{
    /// <summary>
    /// Stored as a byte, so values must stay within 0 to 255.
    /// </summary>
    public enum IOHeader_Type : byte
    {
        /// <summary>
        /// Pay bills to warehouse(فروش انبار)
        /// </summary>
        FOROOSH = 0,
        /// <summary>
        /// Purchase bills from warehouse(بازگشت از فروش)
        /// </summary>
        BARGASHTI = 1
    }
}
