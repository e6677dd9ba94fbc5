/*
 * Keeps the object context in HttpContext.Current.Items, which lasts for one HTTP request. Every
 * repository in a request shares that context, and the next request starts with none. The key is
 * fixed, so one context is held per request.
 */
using System;
using System.Linq;
using System.Runtime;
using System.Web;
using System.Web.SessionState;

namespace Mars.Repository.EF
{
    public class HttpDataContextStorageContainer : IDataContextStorageContainer
    {
        private readonly string _dataContextKey = "DataContext";

        public EF30BookEntitiesObjectContext Get30BookModelDataContext()
        {
            // Any failure here, such as having no current HTTP context, comes back as null, and
            // the factory then makes a new context.
            try
            {
                EF30BookEntitiesObjectContext ef30BookEntitiesObjectContext = null;
                string containerKey = string.Format("{0}:{1}", _dataContextKey, 1);

                if (HttpContext.Current.Items.Contains(containerKey))
                {
                    ef30BookEntitiesObjectContext = (EF30BookEntitiesObjectContext)HttpContext.Current.Items[containerKey];
                }

                return ef30BookEntitiesObjectContext;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void Store30BookModel(EF30BookEntitiesObjectContext ef30BookEntitiesObjectContext)
        {
            string containerKey = string.Format("{0}:{1}", _dataContextKey, 1);

            // Replaces an existing entry or adds a new one; storing null keeps the key but clears
            // its value.
            if (HttpContext.Current.Items.Contains(containerKey))
                HttpContext.Current.Items[containerKey] = ef30BookEntitiesObjectContext;
            else
                HttpContext.Current.Items.Add(containerKey, ef30BookEntitiesObjectContext);
        }

        /// <summary>
        /// The field is static, so every instance shares the string once it is read. An empty value
        /// makes the next call open and dispose a context to read it again.
        /// </summary>
        static string connString = string.Empty;
        public string Get30BookModelConnectionString()
        {
            if (string.IsNullOrEmpty(connString))
                using (var context = new EF30BookEntitiesObjectContext())
                    connString = ((System.Data.EntityClient.EntityConnection)context.Connection).StoreConnection.ConnectionString;
            return connString;
        }
    }
}
