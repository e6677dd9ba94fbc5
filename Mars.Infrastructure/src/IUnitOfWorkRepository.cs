/*
 * Persists the creation, update or deletion of one aggregate, plus Commit; IUnitOfWork
 * registrations take one of these.
 */
namespace Mars.Infrastructure
{
    public interface IUnitOfWorkRepository
    {
        void PersistCreationOf(IAggregateRoot entity);

        void PersistUpdateOf(IAggregateRoot entity);

        void PersistDeletionOf(IAggregateRoot entity);
        
        void Commit();
    }

}
