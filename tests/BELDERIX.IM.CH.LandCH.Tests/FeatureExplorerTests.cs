/*
 * Tests the feature explorer controller's actions for points without features. The controller and
 * node types are reached by reflection: type names under Namespace are looked up in the assembly
 * of LmLoLocationNameTblDialogPlugIn and created with Activator.CreateInstance. The constructor
 * builds the controller for the session's document and a new user control, and takes its action
 * list once. Click selects a node, adapts the action and runs it when enabled. Markers lists the
 * polylines in model space to show what the highlight drew or erased.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.IM.CH.LandCH.DialogPlugIns;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.LandCH.Tests
{
    /// <summary>
    /// The feature explorer controller's actions on coordinate points that are no features: highlight,
    /// unhighlight and zoom, on the drawing of a host session (the classes are internal to the part).
    /// </summary>
    public class FeatureExplorerTests : IDisposable
    {
        /// <summary>
        /// Prefixed to a type name to form the full name. Assembly.GetType returns null for an
        /// unknown name, and Activator.CreateInstance then throws ArgumentNullException.
        /// </summary>
        private const string Namespace = "BELDERIX.IM.CH.LandCH.FeatureExplorer.";

        private readonly HostSession session = new HostSession(new StringWriter());
        private readonly UniversalController controller;
        private readonly IList<UniversalAction> actions;

        public FeatureExplorerTests()
        {
            session.Start(null);
            // Activator.CreateInstance with arguments binds to a public constructor matching a
            // Document and a FeatureExplorerUserControl.
            controller = (UniversalController)Activator.CreateInstance(typeof(LmLoLocationNameTblDialogPlugIn).Assembly.GetType(Namespace + "FeatureExplorerControllerWithNonFeaturePoints"),
                session.Document, new FeatureExplorerUserControl());
            // Created once per test instance, so every Click in a test works on the same action
            // objects.
            actions = controller.CreateActions();
        }

        public void Dispose() => session.Stop();

        private static INodeInformation Create(string type, params object[] arguments) =>
            (INodeInformation)Activator.CreateInstance(typeof(LmLoLocationNameTblDialogPlugIn).Assembly.GetType(Namespace + type), arguments);

        /// <summary>
        /// The coordinates are passed boxed as doubles, so the node type needs a public constructor
        /// taking two doubles.
        /// </summary>
        private static INodeInformation Point(double x, double y) => Create("NonFeaturePointNodeInformation", x, y);

        /// <summary>
        /// Builds a text node whose subnodes are the given nodes, which lets tests nest points at
        /// any depth.
        /// </summary>
        private static INodeInformation Text(params INodeInformation[] subnodes)
        {
            var node = Create("SimpleTextNodeInformation");
            foreach (var subnode in subnodes)
            {
                node.GetSubnodes().Add(subnode);
            }
            return node;
        }

        /// <summary>Selects the node, lets the action adapt itself and clicks it when enabled.</summary>
        private UniversalAction Click(string key, INodeInformation selected)
        {
            controller.Selected = selected;
            // Single throws when no action or more than one action has the key.
            var action = actions.Single(a => a.Key == key);
            // Enabled is read after Adapt, so it reflects the selection just set.
            action.Adapt(controller);
            if (action.Enabled)
            {
                action.Execute(controller);
            }
            return action;
        }

        /// <summary>
        /// Only reads model space. The transaction is disposed without Commit, and ToList runs
        /// inside it.
        /// </summary>
        private static List<Polyline> Markers()
        {
            using (var tr = AcHelper.TM().StartTransaction())
            {
                var blockTable = (BlockTable)tr.GetObject(AcHelper.DB().BlockTableId, OpenMode.ForRead);
                var modelSpace = (BlockTableRecord)tr.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                return modelSpace.Cast<ObjectId>().Select(id => tr.GetObject(id, OpenMode.ForRead)).OfType<Polyline>().ToList();
            }
        }

        [Fact]
        public void HighlightCirclesEveryPointBelowTheSelectionInRedAndUnhighlightErasesTheCircles()
        {
            // The point (100, 200) sits directly under the outer text; (10, 20) sits one level
            // deeper. Two markers show that the highlight reaches both levels.
            var highlight = Click("GB_ACT_HIGHLIGHTNONFEATUREPOINTS", Text(Point(100, 200), Text(Point(10, 20))));

            Assert.Equal("HighlightAll.gif", highlight.ToolbarImageName);
            var markers = Markers();
            Assert.Equal(2, markers.Count);
            // The marker for (100, 200) starts at (101, 200), one unit to the right of the point.
            var circle = markers.Single(m => m.GetPoint2dAt(0) == new Point2d(101, 200));
            // Three vertices: start, the opposite point (99, 200) and back to the start, which
            // makes a closed circle of radius 1.
            Assert.Equal(new[] { new Point2d(101, 200), new Point2d(99, 200), new Point2d(101, 200) },
                Enumerable.Range(0, circle.NumberOfVertices).Select(circle.GetPoint2dAt));
            // Two half circles counter-clockwise: a bulge of 1 each.
            Assert.Equal(1.0, circle.GetBulgeAt(0), 9);
            // A bulge is the tangent of a quarter of the arc's angle: tan(180°/4) = 1 for a half
            // circle. A positive sign means counter-clockwise.
            Assert.Equal(1.0, circle.GetBulgeAt(1), 9);
            // Colours are compared as ARGB integers.
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), circle.Color.ColorValue.ToArgb());

            // Unhighlight is enabled even for an empty text node, and it erases every marker.
            Assert.True(Click("GB_ACT_UNHIGHLIGHTNONFEATUREPOINTS", Text()).Enabled);
            Assert.Empty(Markers());
        }

        [Fact]
        public void ZoomCentresTheViewOnTheSelectedPoint()
        {
            Assert.True(Click("GB_ACT_ZOOMFEATUREPOINT", Point(100, 200)).Enabled);
            // VIEWCTR is checked only after the session runs its posted strings.
            session.RunPostedStrings();

            Assert.Equal(new Point3d(100, 200, 0), (Point3d)Application.GetSystemVariable("VIEWCTR"));
        }

        [Fact]
        public void ActionsStayDisabledWhereTheSelectionHoldsNoPointOrIsNoSinglePoint()
        {
            // The three cases: a text without any point below it, a text holding one point rather
            // than being a point, and no selection at all. Each leaves its action disabled.
            Assert.False(Click("GB_ACT_HIGHLIGHTNONFEATUREPOINTS", Text(Text())).Enabled);
            Assert.False(Click("GB_ACT_ZOOMFEATUREPOINT", Text(Point(1, 2))).Enabled);
            Assert.False(Click("GB_ACT_UNHIGHLIGHTNONFEATUREPOINTS", null).Enabled);
            // Disabled actions did not run, so nothing was drawn.
            Assert.Empty(Markers());
        }
    }
}
