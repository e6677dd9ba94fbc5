/*
 * Loads product-service plugins with MEF from a plugins folder under the application base
 * directory and forwards product lookups to the plugin whose Name matches. Composition happens
 * once, in the constructor, which fills the plugins field. ObservedPluginsCount and GetProduct
 * then read that field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using Mars.Model.PluginContracts;

namespace Mars.Model.PluginImporters
{
    public class ProductImporter
    {
        /// <summary>
        /// Filled by container.ComposeParts in the constructor; Lazy means each plugin instance is
        /// created only when its Value is first read.
        /// </summary>
        [ImportMany(typeof(IProductService))]
        IEnumerable<Lazy<IProductService>> plugins = null;

        public ProductImporter()
        {
            var catalog = new AggregateCatalog();

            var directory = System.AppDomain.CurrentDomain.BaseDirectory + @"\plugins\";
            catalog.Catalogs.Add(new DirectoryCatalog(directory));
            var container = new CompositionContainer(catalog);
            container.ComposeParts(this);
        }

        public int ObservedPluginsCount
        {
            // Count() enumerates the imported sequence without reading Value, so it creates no
            // plugin instances.
            get { return plugins == null ? 0 : plugins.Count(); }
        }

        public IProduct GetProduct(string isbn, string userName, string pass, string pluginName, string description)
        {
            // Reads Value on each plugin in order until the first Name match, so the plugins
            // checked before the match are instantiated during the search. The == test is an
            // ordinal, case-sensitive string comparison.
            var item = plugins.FirstOrDefault(p => p.Value.Name == pluginName);
            if (item != null)
                return item.Value.GetProduct(isbn, userName, pass, "", description);

            return null;
        }

        public IEnumerable<IProduct> GetAllItems()
        {
            return null;
        }

        public int GetQuantity(string code)
        {
            return -1;
        }
    }
}
