/*
 * Banner repository keyed by int, adding a query for active banners filtered by category name.
 */
using Mars.Infrastructure;
using System.Collections.Generic;

namespace Mars.Model
{
    public interface IBannerRepository : IRepository<Banner, int>, IReadOnlyRepository<Banner, int>
    {
        IList<Banner> ActiveBanner(string CatName);
    }
}
