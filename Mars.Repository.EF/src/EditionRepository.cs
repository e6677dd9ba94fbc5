/*
 * Repository for editions of items: it finds an edition by id alone or together with its item, and
 * finds an item's highest edition number available at a given workstation.
 */
#region

using System.Linq;
using Mars.Model;

#endregion

namespace Mars.Repository.EF
{
    public class EditionRepository : Repository<Edition, int>, IEditionRepository
    {
        public EditionRepository(EFUnitOfWork uow) : base(uow) { }

        public override Edition FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Edition_Id == Id);
        }

        /// <summary>
        /// Gives null when editionId exists but belongs to a different item, not only when the id
        /// is unknown.
        /// </summary>
        public Edition FindByItemAndEdition(int itemId, int editionId)
        {
            return GetObjectSet().FirstOrDefault(it => it.Edition_Id == editionId && it.Item.Item_Id == itemId);
        }

        public override string GetEntitySetName()
        {
            return "Edition";
        }

        public override IQueryable<Edition> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Edition>();
        }
        /// <summary>
        /// Counts only editions whose item has ShowInSite true and that have at least one
        /// Item_Stations row for workStationId with NonActive false. With editions 1, 2 and 3 where
        /// only 1 and 2 are active at the station, the result is 2. Gives null when no edition
        /// qualifies.
        /// </summary>
        public int? GetMaxEdition(int itemId, int workStationId)
        {
            var edition = GetObjectSet().Where(it => it.Item.Item_Id == itemId && it.Item.ShowInSite == true && it.Item_Stations.Any(st => st.NonActive == false && st.WorkStation_Id == workStationId)).OrderByDescending(it => it.EditionNo).FirstOrDefault();
            if (edition != null)
            {
                return edition.EditionNo;
            }
            return null;

        }

        /// <summary>
        /// دریافت اطلاعات کتاب
        /// </summary>
        public Edition GetBookDetails(int itemId, int editionId)
        {
            // Uses the same filter as FindByItemAndEdition and likewise gives null when the
            // edition is not under the item.
            return GetObjectSet().Where(b => b.Edition_Id == editionId && b.Item.Item_Id == itemId).FirstOrDefault();
        }
    }
}
