// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Utility: one utility (network) of the
// document with its line and point geometry classes (a row of TB_UTILITY).
namespace Autodesk.Map.IM.Data
{
    public class Utility
    {
        internal Utility(string name, FeatureClass lineFeatureClass, FeatureClass pointFeatureClass)
        {
            Name = name;
            LineFeatureClass = lineFeatureClass;
            PointFeatureClass = pointFeatureClass;
        }

        public string Name { get; }

        public FeatureClass LineFeatureClass { get; }

        public FeatureClass PointFeatureClass { get; }
    }
}
