// Stand-in for FDO's OSGeo.FDO.Schema.ClassCollection.
namespace OSGeo.FDO.Schema
{
    public class ClassCollection : System.Collections.Generic.List<FeatureClass>
    {
    }
}
