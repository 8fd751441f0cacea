// Stand-in for the Industry Model's NodeInformation: one node of a feature explorer tree.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller
{
    public abstract class NodeInformation : INodeInformation
    {
        private readonly List<INodeInformation> subnodes = new List<INodeInformation>();

        protected NodeInformation(string caption, string imageName)
        {
            Caption = caption;
            ImageName = imageName;
        }

        public string Caption { get; }

        public string Text => Caption;

        public string ImageName { get; }

        /// <summary>What identifies the node; the caption unless a node says otherwise.</summary>
        public virtual object Key => Caption;

        public bool HasSubnodes => subnodes.Count > 0;

        public IList<INodeInformation> GetSubnodes() => subnodes;

        public virtual bool TryAdaptAction(UniversalController controller, UniversalAction action) => false;

        /// <summary>How many features a node stands for.</summary>
        public enum Amount
        {
            None,
            One,
            Many,
        }
    }
}
