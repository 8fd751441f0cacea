// Stand-in for the Industry Model's UniversalController: the node tree and the actions that a
// feature explorer control shows for a document.
using System.Collections.Generic;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Web;

namespace Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller
{
    public class UniversalController
    {
        /// <summary>Runs the optional action first, then hands this controller to the control.</summary>
        public UniversalController(Document document, FeatureExplorerUserControl control, GenericDelegate<UniversalController> actionToPerformFirst)
        {
            Document = document;
            actionToPerformFirst?.Invoke(this);
            control.Controller = this;
            this.control = control;
        }

        public UniversalController(Document document, FeatureExplorerUserControl control)
            : this(document, control, null)
        {
        }

        private readonly FeatureExplorerUserControl control;

        /// <summary>Shows the nodes anew in the control.</summary>
        public void RefreshExplorer() => control?.Refresh();

        public UniversalController(Document document, WebFeatureExplorerUserControl control, GenericDelegate<UniversalController> actionToPerformFirst)
        {
            Document = document;
            actionToPerformFirst?.Invoke(this);
            control.Controller = this;
        }

        public Document Document { get; }

        /// <summary>The node selected in the control's tree.</summary>
        public INodeInformation Selected { get; set; }

        /// <summary>The top nodes of the tree.</summary>
        public List<INodeInformation> Nodes { get; } = new List<INodeInformation>();

        /// <summary>The actions the control offers; a controller adds its own.</summary>
        public virtual IList<UniversalAction> CreateActions() => CreateDefaultActions();

        /// <summary>The host's own actions on the features of the tree (not played here: none).</summary>
        public IList<UniversalAction> CreateDefaultActions() => new List<UniversalAction>();
    }
}
