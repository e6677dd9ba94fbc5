namespace Mars.Repository.EF
{
    public class DataContextStorageFactory
    {
        [System.ThreadStatic]
        private static IDataContextStorageContainer _dataContextStorageContainer;

        /// <summary>
        /// The field is cleared first, so a new container is always chosen from whether an HTTP
        /// context exists right now, and the else branch never runs. Each thread has its own
        /// field, so one caller's clearing cannot reach another's.
        /// </summary>
        public static IDataContextStorageContainer CreateStorageContainer()
        {
            _dataContextStorageContainer = null;
            if ((_dataContextStorageContainer == null))
            {
                // Outside a web request HttpContext.Current is null, so per-thread storage is used
                // instead of request items.
                if (System.Web.HttpContext.Current == null)
                {
                    _dataContextStorageContainer = new ThreadDataContextStorageContainer();
                }
                else
                {
                    _dataContextStorageContainer = new HttpDataContextStorageContainer();
                }
            }
            else
            {
                if (((System.Web.HttpContext.Current == null) && (_dataContextStorageContainer is HttpDataContextStorageContainer)))
                {
                    _dataContextStorageContainer = new ThreadDataContextStorageContainer();
                }
            }
            return _dataContextStorageContainer;
        }

        static string connString = string.Empty;
        /// <summary>
        /// Builds a context once to read the underlying store connection string, then caches it in
        /// a static field shared by all instances.
        /// </summary>
        public string Get30BookModelConnectionString()
        {
            if (string.IsNullOrEmpty(connString))
                using (var context = new EF30BookEntitiesObjectContext())
                    connString = ((System.Data.EntityClient.EntityConnection)context.Connection).StoreConnection.ConnectionString;
            return connString;
        }

    }
}
