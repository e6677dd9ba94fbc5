/*
 * Gives access to Item_Station rows through the generic Repository base. GetObjectSet creates the
 * set from the DataContextFactory context, and FindBy looks up by Station_Id, returning null if
 * none matches.
 */
using System.Linq;

using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
    public class Item_StationRepository : Repository<Item_Station, int>, IItem_StationRepository
    {
        public Item_StationRepository(EFUnitOfWork uow) : base(uow) { }

        public override string GetEntitySetName()
        {
            return "Item_Station";
        }

        public override System.Linq.IQueryable<Item_Station> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Item_Station>();
        }

        public override Item_Station FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Station_Id == Id);
        }
    }
}
