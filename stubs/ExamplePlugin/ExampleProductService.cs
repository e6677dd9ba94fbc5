// Example product plug-in: no supplier's plug-in can be had here, so this one stands for them. ProductImporter
// loads it from the plugins folder and calls Name and GetProduct; it answers the product for the asked ISBN.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Mars.Model.PluginContracts;

namespace Mars.ExamplePlugin
{
    [Export(typeof(IProductService))]
    public class ExampleProductService : IProductService
    {
        public string Name
        {
            get { return "Example"; }
        }

        public string Description
        {
            get { return "نمونه"; }
        }

        public IProduct GetProduct(string isbn, string userName, string pass, string pluginName, string description)
        {
            return new Product { ISBN = isbn, Name = description };
        }

        public int GetQuantity(string isbn)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<IProduct> GetAllItems()
        {
            throw new NotImplementedException();
        }

        private class Product : IProduct
        {
            public string Name { get; set; }

            public string ISBN { get; set; }

            public INoBookProduct NoBook { get; set; }
        }
    }
}
