// Stand-in for FDO's OSGeo.FDO.Schema.DataPropertyDefinitionCollection (a class's identity properties).
namespace OSGeo.FDO.Schema
{
    public class DataPropertyDefinitionCollection : System.Collections.Generic.List<DataPropertyDefinition>
    {
    }
}
