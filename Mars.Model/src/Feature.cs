using Mars.Infrastructure;

namespace Mars.Model
{
    /// <summary>
    /// A site setting: FeatureName maps to a string Value.
    /// </summary>
    public class Feature : BaseEntity<int>, IAggregateRoot
    {
        public int Feature_Id { get; set; }

        public string FeatureName { get; set; }

        public string Value { get; set; }
    }
}
