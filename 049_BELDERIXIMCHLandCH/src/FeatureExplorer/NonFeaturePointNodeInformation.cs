/*
 * Holds one point's X and Y in the feature explorer tree. It reports no features and no feature
 * class and id pairs, and declines to adapt actions. The feature explorer controller therefore
 * recognises it by type and reads its coordinates to highlight or zoom.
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
	internal class NonFeaturePointNodeInformation : INodeInformation
	{
		public string Text { get; set; }

		public string ImageName { get; set; } = string.Empty;

		public object Key { get; set; }

		public string ToolTipText { get; set; } = string.Empty;

		/// <summary>
		/// True once anything has been added to the list returned by GetSubnodes.
		/// </summary>
		public bool HasSubnodes { get { return subnodes.Any(); } }

		/// <summary>
		/// Never reassigned; GetSubnodes hands out this same list, so children are added through
		/// it.
		/// </summary>
		private List<INodeInformation> subnodes = new List<INodeInformation>();

		public double XCoordinate { get; set; }

		public double YCoordinate { get; set; }

		public NonFeaturePointNodeInformation(double x, double y)
		{
			XCoordinate = x;
			YCoordinate = y;
		}

		/// <inheritdoc />
		public Amount GetAmountOfFeatures()
		{
			// Amount.None so the standard feature highlight and zoom logic has nothing to act on
			// for this node.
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
			return subnodes;
		}

		/// <inheritdoc />
		public bool TryAdaptAction([NotNull] UniversalController controller, [NotNull] UniversalAction action)
		{
			// Always false, so the controller falls through to its own type checks.
			return false;
		}
	}
}
