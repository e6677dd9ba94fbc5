namespace Mars.Model.PluginContracts
{
    /// <summary>
    /// ارائه جزئیاتی از یک قلم محصول
    /// </summary>
    public interface IProduct
    {
        /// <summary>
        /// نام 
        /// </summary>
        string Name
        {
            get;
            set;
        }

        /// <summary>
        /// شماره یکتا
        /// </summary>
        string ISBN
        {
            get;
            set;
        }

        /// <summary>
        /// Holds sale price, optional discount percent and stock quantity for this product.
        /// </summary>
        INoBookProduct NoBook
        {
            get;
            set;
        }
    }
}
