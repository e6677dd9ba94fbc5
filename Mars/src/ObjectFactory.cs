/*
 * Builds one shared StructureMap container from ControllerRegistry on first access and returns
 * that same container to every caller.
 */
using System;
using StructureMap;

namespace Mars
{
    public static class ObjectFactory
    {
        private static readonly Lazy<Container> _containerBuilder = new Lazy<Container>(() =>
            new Container(c => c.AddRegistry<ControllerRegistry>()));

        public static IContainer Container
        {
            get { return _containerBuilder.Value; }
        }
    }
}
