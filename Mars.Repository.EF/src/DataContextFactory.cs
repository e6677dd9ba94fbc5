/*
 * Hands out one object context per storage scope. The container for the current request or thread
 * is asked for its stored context, and a new context is created and stored only when none is
 * there.
 */
namespace Mars.Repository.EF
{
    public class DataContextFactory
    {
        public static EF30BookEntitiesObjectContext Get30BookModelDataContext()
        {

            IDataContextStorageContainer storageContainer = DataContextStorageFactory.CreateStorageContainer();
            EF30BookEntitiesObjectContext ef30BookEntitiesObjectContext = storageContainer.Get30BookModelDataContext();
            if ((ef30BookEntitiesObjectContext == null))
            {
                ef30BookEntitiesObjectContext = new EF30BookEntitiesObjectContext();
                storageContainer.Store30BookModel(ef30BookEntitiesObjectContext);
            }

            return ef30BookEntitiesObjectContext;
        }

        public static void Reset30BookModelDataContext()
        {
            IDataContextStorageContainer storageContainer = DataContextStorageFactory.CreateStorageContainer();
            // Storing null drops the reference, so the next Get30BookModelDataContext call builds
            // a fresh context.
            storageContainer.Store30BookModel(null);
        }
    }
}
