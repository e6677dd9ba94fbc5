/*
 * Keeps the object context in a named data slot of the current thread, so code running outside an
 * HTTP request gets one context per thread until Store30BookModel replaces it.
 */
using System;
using System.Threading;

namespace Mars.Repository.EF
{
    public class ThreadDataContextStorageContainer : IDataContextStorageContainer
    {
        private void Store(string name, object data)
        {
            System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot(name), data);
        }

        /// <summary>
        /// Returns default(T) for an empty slot; a value of another type makes the cast throw.
        /// </summary>
        private T Get<T>(string name)
        {
            Object value = System.Threading.Thread.GetData(System.Threading.Thread.GetNamedDataSlot(name));
            if (value != null)
                return (T)value;
            else
                return default(T);
        }

        public EF30BookEntitiesObjectContext Get30BookModelDataContext()
        {
            try
            {
                // A failed read, including a bad cast, comes back as null, so the factory creates
                // a new context.
                return Get<EF30BookEntitiesObjectContext>(Get30BookModelThreadName());
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void Store30BookModel(EF30BookEntitiesObjectContext _velteTraModelDataContext)
        {
            Store(Get30BookModelThreadName(), _velteTraModelDataContext);
        }
        private static string Get30BookModelThreadName()
        {
            // The slot name includes the current context id, so different contexts on one thread
            // use different slots.
            return string.Format("{0}:{1}", "velteTraModelThread", Thread.CurrentContext.ContextID);
        }

        /// <summary>
        /// Shared by every instance and filled on the first call from a temporary context's store
        /// connection.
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
