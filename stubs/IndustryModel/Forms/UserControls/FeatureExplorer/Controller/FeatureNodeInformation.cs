// Stand-in for the Industry Model's FeatureNodeInformation: a node that stands for one feature.
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller
{
    public class FeatureNodeInformation : NodeInformation
    {
        public FeatureNodeInformation(Feature feature)
            : base($"{feature.FeatureClass.Caption} FID: {feature.FID}", null)
        {
            Feature = feature;
        }

        /// <summary>A feature's node shown with the image of that name.</summary>
        public FeatureNodeInformation(Feature feature, string imageName)
            : base($"{feature.FeatureClass.Caption} FID: {feature.FID}", imageName)
        {
            Feature = feature;
        }

        public Feature Feature { get; }

        public override object Key => Feature.FID;
    }
}
