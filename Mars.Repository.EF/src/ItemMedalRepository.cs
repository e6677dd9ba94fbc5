/*
 * Repository for Item_Medal rows, which link items to medals. Rows are looked up by IM_Id, and the
 * repository can tell whether an item has a medal or list items that have medals.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
	public class ItemMedalRepository : Repository<Item_Medal, int>, IItemMedalRepository
	{
		public ItemMedalRepository(EFUnitOfWork uow)
			: base(uow)
		{
		}

		public override string GetEntitySetName()
		{
			return "Item_Medal";
		}

		public override IQueryable<Item_Medal> GetObjectSet()
		{
			return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Item_Medal>();
		}

		public override Item_Medal FindBy(int Id)
		{
			return GetObjectSet().FirstOrDefault(it => it.IM_Id == Id);
		}

		public bool hasMedal(int Item_id)
		{
			// Returns true if any Item_Medal row refers to the item with this Item_Id.
			return GetObjectSet().Any(it => it.Item.Item_Id == Item_id);
		}

		public List<Item> getItems()
		{
			// Take(12) runs before Distinct. An item with several medals can fill more than one of
			// the 12 slots, so fewer than 12 distinct items may come back.
			return GetObjectSet().Select(it => it.Item).Take(12).Distinct().ToList();
		}
	}
}
