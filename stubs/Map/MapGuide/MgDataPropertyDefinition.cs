// Stand-in for MapGuide's OSGeo.MapGuide.MgDataPropertyDefinition: a property holding values of one
// MgPropertyType.
namespace OSGeo.MapGuide
{
    public class MgDataPropertyDefinition : MgPropertyDefinition
    {
        internal MgDataPropertyDefinition(string name, string className, int dataType)
            : base(name, className)
        {
            DataType = dataType;
        }

        public int DataType { get; }

        public override int PropertyType => MgFeaturePropertyType.DataProperty;
    }
}
