/*
 * Checks that ProductImporter loads its plugins and that GetProduct goes only to the plugin whose
 * name it is given.
 */
using Mars.Model.PluginImporters;
using Xunit;

namespace Mars.Tests
{
    public class ProductImporterTests
    {
        [Fact]
        public void GetProduct_GoesThroughThePluginOfThatName()
        {
            var importer = new ProductImporter();

            // Exactly one plugin is loaded.
            Assert.Equal(1, importer.ObservedPluginsCount);
            var product = importer.GetProduct("978-600-1", "user", "pass", "Example", "کتاب");
            Assert.Equal("978-600-1", product.ISBN);
            Assert.Equal("کتاب", product.Name);
            // A plugin name that matches none gives null rather than an error.
            Assert.Null(importer.GetProduct("978-600-1", "user", "pass", "Other", "کتاب"));
        }
    }
}
