/*
 * Repository for Feature rows, found by Feature_Id or by FeatureName. Each query starts from a new
 * object set taken from DataContextFactory and keeps only the first match. Two methods return just
 * the Value of a named feature.
 */
using System.Linq;
using System.Linq.Expressions;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
	public class FeatureRepository : Repository<Feature, int>, IFeatureRepository
	{
		public FeatureRepository(EFUnitOfWork uow)
			: base(uow)
		{
		}

		public override string GetEntitySetName()
		{
			return "Feature";
		}

		public override IQueryable<Feature> GetObjectSet()
		{
			return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Feature>();
		}

		public override Feature FindBy(int Id)
		{
			return GetObjectSet().FirstOrDefault(it => it.Feature_Id == Id);
		}

		public Feature FindByName(string name)
		{
			return GetObjectSet().FirstOrDefault(it => it.FeatureName == name);
		}

		/// <summary>
		/// If no name is passed, it looks up the feature named "StationId". Value is read from the
		/// first row with that name.
		/// </summary>
		public string GetFeatureValue(string featureName = "StationId")
		{
			return GetObjectSet().FirstOrDefault(it => it.FeatureName == featureName).Value;
		}

		public string GetFeatureValueByFeaturename(string featureName)
		{
			// If no feature has this name, the method returns null instead of reading Value from a
			// missing row.
			var _Feature = GetObjectSet().FirstOrDefault(it => it.FeatureName == featureName);
			if (_Feature != null)
				return _Feature.Value;
			return null;
		}
	}
}
