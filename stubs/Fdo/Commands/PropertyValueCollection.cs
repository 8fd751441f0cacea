// Stand-in for FDO's OSGeo.FDO.Commands.PropertyValueCollection.
namespace OSGeo.FDO.Commands
{
    public class PropertyValueCollection : System.Collections.Generic.List<PropertyValue>
    {
    }
}
