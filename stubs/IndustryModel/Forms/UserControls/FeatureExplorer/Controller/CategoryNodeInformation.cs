// Stand-in for the Industry Model's CategoryNodeInformation: a node that groups other nodes under a
// caption.
namespace Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller
{
    public class CategoryNodeInformation : NodeInformation
    {
        public CategoryNodeInformation(string caption)
            : base(caption, null)
        {
        }

        public CategoryNodeInformation(string caption, string imageName)
            : base(caption, imageName)
        {
        }
    }
}
