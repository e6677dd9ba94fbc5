/*
 * Looks up CampaignDetail rows through an object set built on each call from the factory's data
 * context, either by CampaignDetail_Id or by checking whether any row points to a given item.
 */
using System.Linq;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
    public class CampaignDetailRepository : Repository<CampaignDetail, int>, ICampaignDetailRepository
    {
        public CampaignDetailRepository(EFUnitOfWork uow) : base(uow) { }

        public override CampaignDetail FindBy(int Id)
        {
            // Yields null rather than throwing when no row has this Id.
            return GetObjectSet().FirstOrDefault(it => it.CampaignDetail_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "CampaignDetail";
        }

        public override IQueryable<CampaignDetail> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<CampaignDetail>();
        }

        /// <summary>
        /// True when any campaign detail references this item; false when none do.
        /// </summary>
        public bool hasCampaign(int Item_id)
        {
            return GetObjectSet().Any(it => it.Item.Item_Id == Item_id);
        }
    }
}
