// Stand-in for FDO's OSGeo.FDO.Schema.GeometricPropertyDefinition: a geometry property; GeometryTypes
// is a mask of OSGeo.FDO.Common.GeometricType.
namespace OSGeo.FDO.Schema
{
    public class GeometricPropertyDefinition : PropertyDefinition
    {
        public GeometricPropertyDefinition(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public int GeometryTypes { get; set; }

        public string SpatialContextAssociation { get; set; }
    }
}
