// Stand-in for the Industry Model's Autodesk.Map.IM.LogicalTopology.FeatureRules.FlyIn.ConnectivityFlyInDesktop:
// the plug-in of the fly-in that shows the logical connections of a feature.
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.LogicalTopology.FeatureRules.FlyIn
{
    public class ConnectivityFlyInDesktop
    {
        public void ShowFlyIn(Feature feature) => Editor.Output.WriteLine($"Connectivity fly-in shows {feature.FeatureClass.Name} {feature.FID}");
    }
}
