// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Utility: one utility (network) of the
// document with its line and point geometry classes (a row of TB_UTILITY).
using System.Linq;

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

        /// <summary>The logical topology of the utility's lines, or null.</summary>
        public Doc.Topologies.Topology Topology =>
            LineFeatureClass?.Connection.Topologies.OfType<Doc.Topologies.LogicalTopology>().FirstOrDefault(t => t.FeatureClasses.Any(c => c?.Name == LineFeatureClass.Name));
    }
}
