// Stand-in for the Industry Model's INodeInformation: a node of a feature explorer tree.
namespace Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller
{
    public interface INodeInformation
    {
        string Text { get; }

        object Key { get; }

        /// <summary>The nodes below this one.</summary>
        System.Collections.Generic.IList<INodeInformation> GetSubnodes();

        /// <summary>Sets the action's state for this node; false leaves it to the controller.</summary>
        bool TryAdaptAction(UniversalController controller, UniversalAction action);
    }
}
