using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller;
using BELDERIX.IM.API.ProgressBar;
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.CH.LandCH.UI.UserControls
{
    /// <summary>
    /// Implements result message inside the feature explorer tree
    /// </summary>
    /// <remarks>
    /// Implements <see cref="INodeInformation"/> class
    /// </remarks>
    internal class CustomNodeInformation : INodeInformation
    {
        /// <summary>
        /// Gets or sets the text which is shown on the result message
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the image which is shown on the left side of the result message
        /// </summary>
        /// <value>
        /// The image.
        /// </value>
        public string ImageName { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the tool tip text.
        /// </summary>
        /// <value>
        /// The tool tip text.
        /// </value>
        public string ToolTipText { get; set; } = string.Empty;

        /// <summary>
        /// In this part the subnodes in right order must be returned (in this class!)
        /// </summary>
        /// <returns></returns>
        public IList<INodeInformation> GetSubnodes()
        {
            // The live list is returned, so callers see the nodes in the order they were added.
            return subnodes;
        }
        /// <summary>
        /// Calculates the amount of features and returns the correct value.
        /// </summary>
        /// <returns></returns>
        public NodeInformation.Amount GetAmountOfFeatures()
        {
            // This node represents no features, so the tree reports None for both counts.
            return NodeInformation.Amount.None;
        }
        /// <summary>
        /// Calculates the amount of features (zoom or highlight) and returns the correct value.
        /// </summary>
        /// <returns></returns>
        public NodeInformation.Amount GetAmountOfFeaturesForHighlightOrZoom()
        {
            return NodeInformation.Amount.None;
        }
        /// <summary>
        /// Gets the fc fid pairs.
        /// </summary>
        /// <param name="list">The list.</param>
        public void GetFcFidPairs([JetBrains.Annotations.NotNull] IList<FcFidPair> list)
        {
            // there are no more information which to return, because this is the last or only subnode
        }
        /// <summary>
        /// Gets the fc fid pairs for zoom or highlight.
        /// </summary>
        /// <param name="list">The list.</param>
        public void GetFcFidPairsForHighlightOrZoom([JetBrains.Annotations.NotNull] IList<FcFidPair> list)
        {
            // there are no more information which to return, because this is the last or only subnode
        }
        /// <summary>
        /// Contains the subnode objects
        /// </summary>
        private readonly List<INodeInformation> subnodes = new List<INodeInformation>();

        /// <summary>
        /// Gets the flag indicating, whether the node has subnodes.
        /// </summary>
        public bool HasSubnodes
        {
            // Derived from the list, so it changes as soon as subnodes are added.
            get { return this.subnodes.Any(); }
        }


        /// <summary>
        /// Tries to adapt the action. Within this method check should be made whether the UniversalAction is available for the
        /// current node (e. g. based on the current node states).
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="action">The action to be adapted.</param>
        public bool TryAdaptAction([JetBrains.Annotations.NotNull] UniversalController controller, [JetBrains.Annotations.NotNull] UniversalAction action)
        {
            // Returning false tells the tree that no action applies to this message node.
            return false;
        }
        public object Key { get; set; }
    }
}
