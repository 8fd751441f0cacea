// Stand-in for the Industry Model's WebFeatureExplorerUserControl: the feature explorer of the web
// client, showing the nodes of the controller it is given.
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller;

namespace Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Web
{
    public class WebFeatureExplorerUserControl
    {
        public UniversalController Controller { get; set; }
    }
}
