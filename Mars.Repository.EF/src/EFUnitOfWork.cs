/*
 * Unit of work over the context shared for the current request or thread. Each Register call hands
 * the entity straight to the given repository's matching Persist method, and Commit saves whatever
 * that shared context is tracking.
 */
using Mars.Infrastructure;

namespace Mars.Repository.EF
{
    public class EFUnitOfWork : IUnitOfWork
    {
        #region IUnitOfWork Members
        public void Commit()
        {
            DataContextFactory.Get30BookModelDataContext().SaveChanges();
        }

        public void RegisterAmended(IAggregateRoot entity, IUnitOfWorkRepository unitofWorkRepository)
        {
            unitofWorkRepository.PersistUpdateOf(entity);
        }

        public void RegisterNew(IAggregateRoot entity, IUnitOfWorkRepository unitofWorkRepository)
        {
            unitofWorkRepository.PersistCreationOf(entity);
        }

        public void RegisterRemoved(IAggregateRoot entity, IUnitOfWorkRepository unitofWorkRepository)
        {
            unitofWorkRepository.PersistDeletionOf(entity);
        }

        public void ReleaseEF30BookEntitiesContext()
        {
            DataContextFactory.Reset30BookModelDataContext();
        }

        /// <summary>
        /// Saves first and then drops the stored context. If SaveChanges throws, the reset is
        /// skipped and the same context stays in place.
        /// </summary>
        public void SaveChangesEF30BookEntitiesWithReset()
        {
            DataContextFactory.Get30BookModelDataContext().SaveChanges();
            DataContextFactory.Reset30BookModelDataContext();
        }
        #endregion
    }
}
