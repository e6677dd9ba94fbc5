using Mars.Infrastructure;
using System.Collections.Generic;

namespace Mars.Model
{
    public interface ICategoryRepository : IRepository<Category, int>, IReadOnlyRepository<Category, int>
    {
        /// <summary>
        /// Ids of first subjects under the category.
        /// </summary>
        IList<int> GetFirstSubjectIdsByCategoryId(int categoryId);
    }
}
