// Stand-in for MapGuide's OSGeo.MapGuide.MgGeometricPropertyDefinition: the property holding a
// feature's geometry.
namespace OSGeo.MapGuide
{
    public class MgGeometricPropertyDefinition : MgPropertyDefinition
    {
        internal MgGeometricPropertyDefinition(string name, string className)
            : base(name, className)
        {
        }

        public override int PropertyType => MgFeaturePropertyType.GeometricProperty;
    }
}
