// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Reference.ReferenceRow: a named set of
// default values for new features of one feature class.
namespace Autodesk.Map.IM.Data.Reference
{
    public class ReferenceRow
    {
        public ReferenceRow(FeatureClass featureClass, string name)
        {
            FeatureClass = featureClass;
            Name = name;
        }

        public FeatureClass FeatureClass { get; }

        public string Name { get; }
    }
}
