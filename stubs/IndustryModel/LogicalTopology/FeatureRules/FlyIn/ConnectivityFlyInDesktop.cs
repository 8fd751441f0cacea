// Stand-in for the Industry Model's connectivity fly-in (Autodesk.Map.IM.LogicalTopology.FeatureRules.FlyIn):
// a document fly-in that shows the connectivity of a line feature.
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;

namespace Autodesk.Map.IM.LogicalTopology.FeatureRules.FlyIn
{
    public class ConnectivityFlyInDesktop : DocumentFlyIn
    {
        /// <summary>The feature the fly-in shows.</summary>
        public Feature ShownFeature { get; private set; }

        public void ShowFlyIn(Feature feature)
        {
            ShownFeature = feature;
            Editor.Output.WriteLine($"Connectivity fly-in shows {feature.FeatureClass.Name} {feature.FID}");
        }
    }
}
