/*
 * Adds three actions for plain coordinate points to the feature explorer's default actions:
 * highlight, unhighlight all and zoom. Each action pairs an adapt delegate, which sets Enabled,
 * caption, tooltip and image for the current selection, with an execute delegate. The execute
 * delegates call the shared PointHighlightController singleton. Highlighting walks the selected
 * node and all its descendants, zoom acts only on a selected point node, and unhighlighting clears
 * every marker whatever is selected. All three adapt methods disable their action while the map is
 * not connected or nothing is selected.
 */
using System.Collections.Generic;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller;

namespace BELDERIX.IM.CH.LandCH.FeatureExplorer
{
	using Resources = LandCH.Properties.Resources;

	internal class FeatureExplorerControllerWithNonFeaturePoints : UniversalController
	{
		public FeatureExplorerControllerWithNonFeaturePoints(Document document, FeatureExplorerUserControl control) : base(document, control)
		{
		}

		public override IList<UniversalAction> CreateActions()
		{
			return CreateDefaultActionsExtended();
		}

		/// <summary>
		/// Starts from the base controller's default list and appends the three point actions after
		/// it, so the defaults keep their positions.
		/// </summary>
		private IList<UniversalAction> CreateDefaultActionsExtended()
		{
			IList<UniversalAction> list = CreateDefaultActions();

			list.Add(GetNonFeaturePointHighlightAction());
			list.Add(GetNonFeaturePointUnhighlightAction());
			list.Add(GetNonFeaturePointZoomAction());

			return list;
		}

		private UniversalAction GetNonFeaturePointHighlightAction()
		{
			return new(
				"GB_ACT_HIGHLIGHTNONFEATUREPOINTS",
				Resources.FeatureExplorerPointHighlightCaption,
				Resources.FeatureExplorerPointHighlightText, "HighlightFeature.gif", false,
				new GenericDelegate<UniversalController, UniversalAction>(AdaptHighlightPoints),
				new GenericDelegate<UniversalController, UniversalAction>(HighlightPoints));
		}

		private UniversalAction GetNonFeaturePointUnhighlightAction()
		{
			return new UniversalAction(
				"GB_ACT_UNHIGHLIGHTNONFEATUREPOINTS",
				Resources.FeatureExplorerPointUnhighlightCaption,
				Resources.FeatureExplorerPointUnhighlightText, "UnHighlightAll.gif", true,
				new GenericDelegate<UniversalController, UniversalAction>(AdaptUnhighlightAllPoints),
				new GenericDelegate<UniversalController, UniversalAction>(UnhighlightAllPoints));
		}

		private UniversalAction GetNonFeaturePointZoomAction()
		{
			return new UniversalAction(
				"GB_ACT_ZOOMFEATUREPOINT",
				Resources.FeatureExplorerPointZoomCaption,
				Resources.FeatureExplorerPointZoomText, "ZoomInSelected.gif", false,
				new GenericDelegate<UniversalController, UniversalAction>(AdaptZoomPoint),
				new GenericDelegate<UniversalController, UniversalAction>(ZoomPoint));
		}

		/// <summary>
		/// Uses singular captions and HighlightFeature.gif when the selection is itself a point
		/// node. Otherwise it uses plural captions and HighlightAll.gif. Each disabled branch sets
		/// the same plural texts as the no-points case.
		/// </summary>
		private void AdaptHighlightPoints(UniversalController controller, UniversalAction action)
		{
			if (!base.Document.Map.IsConnected(false))
			{
				action.Enabled = false;
				action.ContextMenuCaption = Resources.FeatureExplorerPointsHighlightCaption;
				action.TooltipText = Resources.FeatureExplorerPointsHighlightText;
				action.ToolbarImageName = "HighlightAll.gif";
				return;
			}

			INodeInformation? nodeInformation = controller.Selected;
			if (nodeInformation == null)
			{
				action.Enabled = false;
				action.ContextMenuCaption = Resources.FeatureExplorerPointsHighlightCaption;
				action.TooltipText = Resources.FeatureExplorerPointsHighlightText;
				action.ToolbarImageName = "HighlightAll.gif";
				return;
			}

			// A node that handles the action itself returns true and keeps its own settings; both
			// node types in this namespace always return false.
			if (nodeInformation.TryAdaptAction(controller, action)) return;

			// Exact type comparison, so a subclass of NonFeaturePointNodeInformation does not
			// count as a point here.
			if (nodeInformation.GetType().Equals(typeof(NonFeaturePointNodeInformation)))
			{
				action.Enabled = true;
				action.ContextMenuCaption = Resources.FeatureExplorerPointHighlightCaption;
				action.TooltipText = Resources.FeatureExplorerPointHighlightText;
				action.ToolbarImageName = "HighlightFeature.gif";
			}
			else
			{
				// For a container node, enabled only if some descendant at any depth is a point
				// node, e.g. a text node holding text nodes that hold points.
				if (AnySubnodeOfType<NonFeaturePointNodeInformation>(nodeInformation))
				{
					action.Enabled = true;
					action.ContextMenuCaption = Resources.FeatureExplorerPointsHighlightCaption;
					action.TooltipText = Resources.FeatureExplorerPointsHighlightText;
					action.ToolbarImageName = "HighlightAll.gif";
				}
				else
				{					action.Enabled = false;
					action.ContextMenuCaption = Resources.FeatureExplorerPointsHighlightCaption;
					action.TooltipText = Resources.FeatureExplorerPointsHighlightText;
					action.ToolbarImageName = "HighlightAll.gif";
				}
			}
		}

		/// <summary>
		/// Needs only a connected map and some selection, because the markers it clears are not
		/// tied to the selected node.
		/// </summary>
		private void AdaptUnhighlightAllPoints(UniversalController controller, UniversalAction action)
		{
			if (!base.Document.Map.IsConnected(false))
			{
				action.Enabled = false;
				return;
			}

			INodeInformation? nodeInformation = controller.Selected;
			if (nodeInformation == null)
			{
				action.Enabled = false;
				return;
			}

			action.Enabled = true;
		}

		/// <summary>
		/// Enabled only for an exact point node; containers with point children stay disabled,
		/// since ZoomPoint handles a single point.
		/// </summary>
		private void AdaptZoomPoint(UniversalController controller, UniversalAction action)
		{
			if (!base.Document.Map.IsConnected(false))
			{
				action.Enabled = false;
				return;
			}

			INodeInformation? nodeInformation = controller.Selected;
			if (nodeInformation == null)
			{
				action.Enabled = false;
				return;
			}

			if (nodeInformation.TryAdaptAction(controller, action)) return;

			if (nodeInformation.GetType().Equals(typeof(NonFeaturePointNodeInformation)))
			{
				action.Enabled = true;
			}
			else
			{				action.Enabled = false;
			}
		}

		private void HighlightPoints(UniversalController controller, UniversalAction action)
		{
			if (controller.Selected == null) return;
			PointHighlightController pointHighlightController = PointHighlightController.GetInstance();
			HighlightPoints(controller.Selected, pointHighlightController);
		}

		/// <summary>
		/// Depth-first: marks this node if it is a point, then recurses into every subnode, so a
		/// container with three points below it gets three markers. Running it twice on the same
		/// point adds a second marker.
		/// </summary>
		private void HighlightPoints(INodeInformation nodeInformation, PointHighlightController highlightPointController)
		{
			if (nodeInformation.GetType().Equals(typeof(NonFeaturePointNodeInformation)))
			{
				NonFeaturePointNodeInformation informationElement = (NonFeaturePointNodeInformation)nodeInformation;
				highlightPointController.HighlightPoint(informationElement.XCoordinate, informationElement.YCoordinate);
			}

			foreach (INodeInformation subnode in nodeInformation.GetSubnodes())
			{
				HighlightPoints(subnode, highlightPointController);
			}
		}

		private void UnhighlightAllPoints(UniversalController controller, UniversalAction action)
		{
			PointHighlightController pointHighlightController = PointHighlightController.GetInstance();
			pointHighlightController.UnhighlightAllPoints();
		}

		private void ZoomPoint(UniversalController controller, UniversalAction action)
		{
			// The pattern match returns early both for no selection and for non-point nodes.
			// Unlike the adapt step, it also accepts subclasses.
			if (controller.Selected is not NonFeaturePointNodeInformation informationElement) return;
			PointHighlightController pointHighlightController = PointHighlightController.GetInstance();
			pointHighlightController.ZoomPoint(informationElement.XCoordinate, informationElement.YCoordinate);
		}

		/// <summary>
		/// Recursive depth-first search that stops at the first descendant whose exact type is T; a
		/// node without subnodes yields false.
		/// </summary>
		private bool AnySubnodeOfType<T>(INodeInformation nodeInformation)
		{
			foreach (INodeInformation subnode in nodeInformation.GetSubnodes())
			{
				if (subnode.GetType().Equals(typeof(T)) || AnySubnodeOfType<T>(subnode))
				{
					return true;
				}
			}

			return false;
		}
	}
}
