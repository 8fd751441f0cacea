/*
 * Node in the feature explorer tree that carries only display text and child nodes. It has no
 * features or feature class and id pairs, and never adapts actions. It can group point nodes,
 * which the controller finds by searching descendants.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller;
using static Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller.NodeInformation;

namespace BELDERIX.IM.CH.LandCH.FeatureExplorer
{
	internal class SimpleTextNodeInformation : INodeInformation
	{
		/// <summary>
		/// No initial value, unlike ImageName and ToolTipText, so it stays null until set.
		/// </summary>
		public string Text { get; set; }

		public string ImageName { get; set; } = string.Empty;

		public object Key { get; set; }

		public string ToolTipText { get; set; } = string.Empty;

		/// <summary>
		/// True once a child has been added through the list that GetSubnodes returns.
		/// </summary>
		public bool HasSubnodes { get { return subnodes.Any(); } }

		private List<INodeInformation> subnodes = new List<INodeInformation>();
		
		/// <inheritdoc />
		public Amount GetAmountOfFeatures()
		{
			return Amount.None;
		}

		/// <inheritdoc />
		public Amount GetAmountOfFeaturesForHighlightOrZoom()
		{
			return Amount.None;
		}

		/// <inheritdoc />
		public void GetFcFidPairs([NotNull] IList<FcFidPair> list)
		{
			//intentially empty
		}

		/// <inheritdoc />
		public void GetFcFidPairsForHighlightOrZoom([NotNull] IList<FcFidPair> list)
		{
			//intentially empty
		}

		/// <inheritdoc />
		public IList<INodeInformation> GetSubnodes()
		{
			// Returns the live list, not a copy, so callers fill the node by adding to it.
			return subnodes;
		}

		/// <inheritdoc />
		public bool TryAdaptAction([NotNull] UniversalController controller, [NotNull] UniversalAction action)
		{
			// Always false, so the controller decides the action's state from this node's
			// descendants.
			return false;
		}
	}
}
