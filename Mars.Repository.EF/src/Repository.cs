/*
 * Supplies the common plumbing that the repositories in this namespace inherit. Subclasses provide
 * the object set, the entity set name and lookup by id, and the base builds listing, filtering,
 * paging and counting on GetObjectSet. Add, Attach and Remove do not touch the database; they
 * register the entity with the unit of work given at construction. PersistCreationOf and
 * PersistDeletionOf add or delete it on the ObjectContext from GetObjectContext, and Commit calls
 * SaveChanges on that context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Objects;
using Mars.Infrastructure;
using System.Reflection;

using Mars.Repository.EF;
using Mars.Repository.EF.ADO;

namespace Mars.Repository.EF
{
    public abstract class Repository<T, TId>
        : IUnitOfWorkRepository
        where T : class, IAggregateRoot
    {
        /// <summary>
        /// Cached by the SqlConnectivityHandler getter so that one instance is built per repository
        /// object.
        /// </summary>
        private LightPhlClass sqlConnectivityHandler;

        #region Abstract

        public abstract IQueryable<T> GetObjectSet();

        public abstract string GetEntitySetName();

        public abstract T FindBy(TId Id);

        #endregion

        #region Properties

        /// <summary>
        /// Built on first access from the connection string of the storage container that
        /// DataContextStorageFactory creates. Later reads reuse the same instance.
        /// </summary>
        protected LightPhlClass SqlConnectivityHandler
        {
            get
            {
                if (sqlConnectivityHandler == null)
                {
                    IDataContextStorageContainer cs = DataContextStorageFactory.CreateStorageContainer();
                    String connectionString = cs.Get30BookModelConnectionString();

                    // A null or empty connection string stops construction with an exception, so
                    // nothing is cached and the next access tries again.
                    if (string.IsNullOrEmpty(connectionString))
                        throw new Exception("Must be Override SqlConnectioString befor Use Ge30BookModelConnectionString!");

                    sqlConnectivityHandler = new LightPhlClass(connectionString);
                }
                return sqlConnectivityHandler;
            }
        }

        private static U Get<U>(object data)
        {
            return (U)data;
        }

        private ObjectSet<T> getObjectSet()
        {
            string entityName = typeof(T).Name;
            ObjectContext context = GetObjectContext();

            ObjectSet<T> containerProperty = context
                .GetType()
                .GetProperties()
                .FirstOrDefault(p => p.Name.ToLower().StartsWith(entityName.Substring(0, entityName.Length - 1).ToLower()))
                .GetValue(DataContextFactory.Get30BookModelDataContext(), null) as ObjectSet<T>;

            return containerProperty;
        }

        #endregion

        #region IUnitOfWorkRepository Members

        /// <summary>
        /// Set only by the one-argument constructor. After the parameterless one it stays null, so
        /// Add, Attach and Remove would fail on it.
        /// </summary>
        readonly IUnitOfWork _uow;

        public Repository()
        {
        }

        public Repository(IUnitOfWork uow)
        {
            _uow = uow;
        }

        /// <summary>
        /// Gate for Add; subclasses can override it to reject an entity, which is then silently not
        /// registered.
        /// </summary>
        public virtual bool CanAdd(T entity)
        {
            return true;
        }

        public void Add(T entity)
        {
            if (CanAdd(entity))
                _uow.RegisterNew(entity, this);
        }

        public void Attach(T entity)
        {
            _uow.RegisterAmended(entity, this);
        }

        public void Remove(T entity)
        {
            _uow.RegisterRemoved(entity, this);
        }

        public virtual void Save(T entity)
        {
        }

        public IList<T> FindAll()
        {
            return GetObjectSet().ToList();
        }

        /// <summary>
        /// Returns up to count rows after skipping index rows; for example, index 20 and count 10
        /// asks for the 21st to 30th rows.
        /// </summary>
        public IList<T> FindAll(int index, int count)
        {
            return GetObjectSet().Skip(index).Take(count).ToList();
        }
        #endregion

        public virtual ObjectContext GetObjectContext()
        {
            return DataContextFactory.Get30BookModelDataContext();
        }

        /// <summary>
        /// Adds the entity under the subclass's GetEntitySetName, so that name must match an entity
        /// set of the context.
        /// </summary>
        public void PersistCreationOf(IAggregateRoot entity)
        {
            ObjectContext objContext = GetObjectContext();
            objContext.AddObject(GetEntitySetName(), entity);
        }

        public void PersistUpdateOf(IAggregateRoot entity)
        {
        }

        public void PersistDeletionOf(IAggregateRoot entity)
        {
            ObjectContext objContext = GetObjectContext();
            objContext.DeleteObject(entity);
        }

        /// <summary>
        /// Writes every pending change tracked by the context from GetObjectContext, not only this
        /// repository's entities.
        /// </summary>
        public void Commit()
        {
            ObjectContext objContext = GetObjectContext();
            objContext.SaveChanges();
        }

        /// <summary>
        /// Returns an unexecuted query, so callers can compose more operators before it runs.
        /// </summary>
        public IQueryable<T> Filter(Expression<Func<T, bool>> pred)
        {
            return GetObjectSet().Where(pred);
        }

        /// <summary>
        /// Pages over the whole set by passing a null filter to the full overload.
        /// </summary>
        public IEnumerable<T> Paging(string sortKey, bool isAscending, int skip, int take)
        {
            return Paging(null, isAscending, sortKey, skip, take);
        }

        /// <summary>
        /// Applies the optional filter, sorts by the property named sortKey through the
        /// string-based OrderBy extension in scope, then pages. For example, skip 20 and take 10
        /// gives the third page of ten, materialised as a list.
        /// </summary>
        public IEnumerable<T> Paging(Expression<Func<T, bool>> pred, bool isAscending, string sortKey, int skip, int take)
        {
            IQueryable<T> query = (pred == null ? GetObjectSet() : GetObjectSet().Where(pred));

            if (isAscending)
            {
                return query.OrderBy(sortKey).Skip(skip).Take(take).ToList();
            }
            else
            {
                return query.OrderByDescending(sortKey).Skip(skip).Take(take).ToList();
            }
        }

        /// <summary>
        /// Sorts descending by sortKey and takes one row, so it yields the highest value among
        /// matches, or null when none match.
        /// </summary>
        public T GetLast(Expression<Func<T, bool>> pred, string sortKey)
        {
            return Paging(pred, false, sortKey, 0, 1).FirstOrDefault();
        }

        public T GetFirst(Expression<Func<T, bool>> pred, string sortKey)
        {
            List<T> query = (pred == null ? GetObjectSet().ToList() : GetObjectSet().Where(pred).ToList());
            // Unlike GetLast, this loads all matching rows into memory and sorts them by reading
            // sortKey through reflection. A sortKey naming no property makes GetProperty return
            // null and the sort throw; an empty result returns null.
            return query.OrderBy(it => it.GetType().GetProperty(sortKey).GetValue(it, null)).FirstOrDefault();
        }

        /// <summary>
        /// Counts every row of the object set, without a filter.
        /// </summary>
        public int Count()
        {
            return GetObjectSet().Count();
        }
    }
}
