/*
 * Reads Banner rows from the shared context. ActiveBanner lists enabled banners by Priority,
 * lowest first, either for a named category or, when no name is given, for categories not marked
 * mobile.
 */
using System.Collections.Generic;
using System.Linq;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
    public class BannerRepository : Repository<Banner, int>, IBannerRepository
    {
        public BannerRepository(EFUnitOfWork uow) : base(uow) { }

        public override Banner FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Banner_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "Banner";
        }

        public override IQueryable<Banner> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Banner>();
        }

        public IList<Banner> ActiveBanner(string CatName)
        {
            // Null and empty names both take the second branch.
            if (!string.IsNullOrEmpty(CatName))
            {
                IList<Banner> result = new List<Banner>();
                // Titles must match exactly; a title with no banners yields an empty list.
                result =
                    GetObjectSet().Where(item => item.Enable == true && item.Category.CategoryTitle == CatName).
                        OrderBy(
                            item => item.Priority).ToList();
                return result;
            }
            else
            {
                IList<Banner> result = new List<Banner>();
                // Banners in a category with IsMobile set are left out here, so they come back
                // only when their category is named.
                result =
                    GetObjectSet().Where(item => item.Enable == true && item.Category.IsMobile == false).OrderBy(
                        item => item.Priority).ToList();
                return result;
            }
        }
    }
}
