/*
 * Repository for Maker rows. It finds a maker by id and also calls the model function
 * GetMakerInfo, which returns vMakerInfo rows.
 */
using System.Linq.Expressions;
using Mars.Infrastructure;
using Mars.Model;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;

namespace Mars.Repository.EF
{
	public class MakerRepository : Repository<Maker, int>, IMakerRepository
	{
		public MakerRepository(EFUnitOfWork uow)
			: base(uow)
		{
		}

		public override string GetEntitySetName()
		{
			return "Maker";
		}

		public override IQueryable<Maker> GetObjectSet()
		{
			return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Maker>();
		}

		public override Maker FindBy(int Id)
		{
			return GetObjectSet().FirstOrDefault(it => it.Maker_Id == Id);
		}

        public IList<vMakerInfo> GetMakerWithInfoByStoreProcedure(int count)
        {
            // The value is passed under the name "count". That name must match the parameter name
            // GetMakerInfo declares in the model.
            var parameters = new ObjectParameter[]{
            new ObjectParameter("count", count)
            };
            var r = DataContextFactory.Get30BookModelDataContext().ExecuteFunction<vMakerInfo>
                ("GetMakerInfo", parameters);
            // ToList reads the whole function result right away, because an ObjectResult from
            // ExecuteFunction can be enumerated only once.
            return r.ToList();
        }
	}
}
