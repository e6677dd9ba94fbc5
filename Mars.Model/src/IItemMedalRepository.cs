/*
 * Repository of Item_Medal rows keyed by int, adding a per-item medal check and a list of Items.
 */
using Mars.Infrastructure;
using System.Collections.Generic;

namespace Mars.Model
{
    public interface IItemMedalRepository : IRepository<Item_Medal,int> , IReadOnlyRepository<Item_Medal , int>
    {
        bool hasMedal(int Item_id);
        List<Item> getItems();
    }
}
