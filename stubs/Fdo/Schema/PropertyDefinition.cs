// Stand-in for FDO's OSGeo.FDO.Schema.PropertyDefinition: a named property of a class.
namespace OSGeo.FDO.Schema
{
    public abstract class PropertyDefinition
    {
        public string Name { get; set; }

        public string Description { get; set; }
    }
}
