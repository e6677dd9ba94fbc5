/*
 * Repository for categories that reads each query from a new object set on the shared data
 * context. Categories with IsMobile set are filtered out both when looking one up by id and when
 * collecting a category's first-subject ids.
 */
#region

using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using LinqKit;
using Mars.Model;
using Mars.Repository.EF;

#endregion

namespace Mars.Repository.EF
{
    public class CategoryRepository : Repository<Category, int>, ICategoryRepository
    {
        public CategoryRepository(EFUnitOfWork uow) : base(uow) { }

        public override Category FindBy(int Id)
        {
            // A category that exists but has IsMobile set gives null here, so to callers it looks
            // the same as a missing id.
            return GetObjectSet().FirstOrDefault(it => it.Category_Id == Id && it.IsMobile == false);
        }

        public override string GetEntitySetName()
        {
            return "Category";
        }

        public override IQueryable<Category> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Category>();
        }

        public IList<int> GetFirstSubjectIdsByCategoryId(int categoryId)
        {
            IList<int> firstSubjectIdList = new List<int>();
            // category
            var objCategory = GetObjectSet().Include(u => u.FirstSubjects).FirstOrDefault(u => u.Category_Id == categoryId);
            // Include above loads FirstSubjects in the same query, so the ForEach walks a filled
            // collection. A missing or mobile category gives an empty list, never null.
            if (objCategory != null && objCategory.IsMobile == false)
            {
                objCategory.FirstSubjects.ForEach(item => { firstSubjectIdList.Add(item.FirstSubject_Id); });
            }

            return firstSubjectIdList;
        }
    }
}
