/*
 * Entity Framework object context for the model, opened from the connection string named
 * EF30BookEntities in configuration, with lazy loading and proxy creation turned on.
 */
using System;
using System.Data.Objects;
using System.Data.EntityClient;
using System.Xml.Serialization;
using Mars.Model;

namespace Mars.Repository.EF
{
    public class EF30BookEntitiesObjectContext : ObjectContext
    {
        #region Constructors
        public EF30BookEntitiesObjectContext()
            : base(ConnectionString, ContainerName)
        {
            // Any exception while setting these options is swallowed, so the constructor still
            // completes.
            try
            {
                this.ContextOptions.LazyLoadingEnabled = true;
                this.ContextOptions.ProxyCreationEnabled = true;
            }
            catch (Exception)
            {
            }

        }
        public const string ConnectionString = "name=EF30BookEntities";
        public const string ContainerName = "EF30BookEntities";
        #endregion

        #region ObjectSet Properties

        private ObjectSet<Edition> _edition;
        public ObjectSet<Edition> Editions
        {
            // Creates the object set on first read and then reuses it for the life of this
            // context.
            get { return _edition  ?? (_edition = CreateObjectSet<Edition>()); }
        }
        #endregion
    }
}
