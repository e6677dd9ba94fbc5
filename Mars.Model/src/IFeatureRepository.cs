/*
 * Feature repository keyed by int, adding lookups of a feature or its value by name.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IFeatureRepository : IRepository<Feature, int> , IReadOnlyRepository<Feature, int>
    {
        /// <summary>
        /// When called with no argument, the name "StationId" is used.
        /// </summary>
        string GetFeatureValue(string featureName = "StationId");
        Feature FindByName(string name);
        string GetFeatureValueByFeaturename(string featureName);
    }
}
