/*
 * Adds Save, Add and Remove for single aggregates to the read-only contract.
 */
namespace Mars.Infrastructure
{
    public interface IRepository<T, TId> : IReadOnlyRepository<T, TId> where T : IAggregateRoot
    {
        #region Methods

        void Save(T entity);
        void Add(T entity);
        void Remove(T entity);
        #endregion

    }
}
