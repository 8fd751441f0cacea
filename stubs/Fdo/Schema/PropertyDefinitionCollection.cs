// Stand-in for FDO's OSGeo.FDO.Schema.PropertyDefinitionCollection.
namespace OSGeo.FDO.Schema
{
    public class PropertyDefinitionCollection : System.Collections.Generic.List<PropertyDefinition>
    {
    }
}
