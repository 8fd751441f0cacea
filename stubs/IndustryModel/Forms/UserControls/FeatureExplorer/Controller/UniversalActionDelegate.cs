// Stand-in for the Industry Model's handler type of a UniversalAction.
namespace Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller
{
    public delegate void UniversalActionDelegate(UniversalController controller, UniversalAction action);
}
