// Stand-in for the Industry Model's FeatureExplorerUserControl: shows the node tree and the actions
// of the controller it is given.
using System.Windows.Forms;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller;

namespace Autodesk.Map.IM.Forms.UserControls.FeatureExplorer
{
    public class FeatureExplorerUserControl : UserControl
    {
        public UniversalController Controller { get; set; }

        public bool ShowZoomOnClickButton { get; set; }

        /// <summary>Draws the tree anew in the colours of the current theme.</summary>
        public void OnThemeChanged() => Refresh();
    }
}
