/*
 * Collects new, amended and removed aggregates, each paired with the IUnitOfWorkRepository that
 * persists it, for a later Commit.
 */
namespace Mars.Infrastructure
{
    public interface IUnitOfWork
    {
        void RegisterAmended(IAggregateRoot entity, IUnitOfWorkRepository unitofWorkRepository);
        void RegisterNew(IAggregateRoot entity, IUnitOfWorkRepository unitofWorkRepository);
        void RegisterRemoved(IAggregateRoot entity, IUnitOfWorkRepository unitofWorkRepository);
        void Commit();
        void SaveChangesEF30BookEntitiesWithReset();
        void ReleaseEF30BookEntitiesContext();
    }
}
