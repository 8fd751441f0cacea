/*
 * Calls the AcadUtil helpers directly and checks what they leave behind: entities, layers, block
 * definitions, object data records and the command strings they queue. ModelSpace, Open and Box
 * each read or create entities in a short transaction of their own, so every check sees what
 * earlier calls have written. The segment-overlap, gon and boundary tests check only returned
 * values and need no drawing state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Gis.Map;
using Autodesk.Gis.Map.ObjectData;
using Belderix.Host;
using Xunit;

namespace BELDERIX.IM.CH.AcadUtil.Tests
{
    /// <summary>
    /// The drawing helpers of the library, called as the parts that use it call them, in a drawing
    /// that the host program opened with the library loaded.
    /// </summary>
    public class AcadUtilTests
    {
        private readonly HostSession session;
        private readonly StringWriter output = new StringWriter();

        public AcadUtilTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(Ac).Assembly.Location });
            session.Start(null);
        }

        /// <summary>
        /// Lists model space entities in table order, which the tests compare with ids in creation
        /// order.
        /// </summary>
        private static List<Entity> ModelSpace()
        {
            using (var tr = Ac.TM().StartTransaction())
            {
                var blockTable = (BlockTable)tr.GetObject(Ac.DB().BlockTableId, OpenMode.ForRead);
                var modelSpace = (BlockTableRecord)tr.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                return modelSpace.Cast<ObjectId>().Select(id => (Entity)tr.GetObject(id, OpenMode.ForRead)).ToList();
            }
        }

        private static T Open<T>(ObjectId id) where T : DBObject
        {
            using (var tr = Ac.TM().StartTransaction())
            {
                return (T)tr.GetObject(id, OpenMode.ForRead);
            }
        }

        /// <summary>
        /// Draws a rectangle through the corners (x1,y1) and (x2,y2) as a four-point polyline and
        /// returns its id.
        /// </summary>
        private static ObjectId Box(double x1, double y1, double x2, double y2)
        {
            var pts = new Point2dCollection { new Point2d(x1, y1), new Point2d(x2, y1), new Point2d(x2, y2), new Point2d(x1, y2) };
            return new AcPolyline(pts).CreateAndAppendToDatabase();
        }

        [Fact]
        public void ExtentsAreDrawnAsAClosedBoxOnTheirLayer()
        {
            // Origin with width 4 and height 3, so the far corner is 4,3 and the area is 12.
            var extents = new WExtents(new Point2d(0, 0), 4, 3);

            var returned = extents.CreatePolyline("EXT");

            var drawn = (Polyline)ModelSpace().Single();
            Assert.True(drawn.Closed);
            Assert.Equal(4, drawn.NumberOfVertices);
            Assert.Equal(new Point2d(4, 3), drawn.GetPoint2dAt(2));
            // The EXT layer is created with colour index 150.
            Assert.Equal((short)150, Open<LayerTableRecord>(drawn.LayerId).Color.ColorIndex);
            Assert.Equal("EXT", Open<LayerTableRecord>(drawn.LayerId).Name);
            Assert.Equal(12, returned.Area, 9);
            Assert.Equal(12, extents.Area(), 9);
            // Empty extents and a one-point polyline both return null and print Method failed, so
            // model space still holds just the box.
            Assert.Null(new WExtents().CreatePolyline("EXT"));
            Assert.Null(new AcPolyline(new Point2dCollection { Point2d.Origin }).Create());
            Assert.Contains("Method failed", output.ToString());
            Assert.Single(ModelSpace());

            var drawing = new WExtents();
            // The drawing extents then cover exactly the 4 by 3 box.
            drawing.GetDrawingExtents();
            Assert.Equal((0.0, 0.0, 4.0, 3.0), (drawing.MinPoint.X, drawing.MinPoint.Y, drawing.MaxPoint.X, drawing.MaxPoint.Y));
        }

        [Fact]
        public void ZoomAndMapTrimAreQueuedAsCommandStrings()
        {
            // Coordinates with more than three decimals show that ZoomWindow writes them as given
            // while MapTrim rounds to three: 4.0006 becomes 4.001 and 1.00049 becomes 1.
            var extents = new WExtents(new Point2d(1.00049, 2), new Point2d(3.5, 4.0006));

            EditorUtils.ZoomWindow(extents);
            EditorUtils.ZoomScale(0.5);
            EditorUtils.MapTrim(extents, true);

            // PostedStrings keeps the queued commands in order; the fourth is a lone escape
            // character posted after the trim.
            var posted = Ac.Doc().PostedStrings.ToList();
            Assert.Equal("_zoom _window 1.00049,2 3.5,4.0006\n", posted[0]);
            Assert.Equal("_zoom _scale 0.5x\n", posted[1]);
            // The outline is closed by repeating its first corner, and with true passed, the
            // string ends in _qsave.
            Assert.Equal("_cmddia 0 _maptrim _define 1,2 1,4.001 3.5,4.001 3.5,2 1,2 \n _no _no _Outside _yes _yes _Ignore _yes _cmddia 1 _qsave\n", posted[2]);
            Assert.Equal("\x1B", posted[3]);
        }

        [Fact]
        public void EntitiesOutsideAreErasedAndWithOverlapsAlsoThoseReachingOut()
        {
            var inside = Box(1, 1, 2, 2);
            var across = Box(8, 8, 12, 12);
            var outside = Box(20, 20, 21, 21);

            EditorUtils.EraseEntitiesOutside(new WExtents(new Point2d(0, 0), new Point2d(10, 10)));
            // Worked example with window 0..10: box 1..2 lies inside, 8..12 reaches out and 20..21
            // lies outside; the plain erase keeps the box that reaches out.
            Assert.Equal(new[] { inside, across }, ModelSpace().Select(e => e.Id));

            EditorUtils.EraseEntitiesOutsideWithOverlapedExtents(new WExtents(new Point2d(0, 0), new Point2d(10, 10)));
            // The overlap variant also erases the box that reaches past the border.
            Assert.Equal(new[] { inside }, ModelSpace().Select(e => e.Id));
        }

        [Fact]
        public void EntitiesInsideOrNotCrossingTheWindowAreErased()
        {
            var inside = Box(1, 1, 2, 2);
            var across = Box(8, 8, 12, 12);
            var outside = Box(20, 20, 21, 21);

            // Only the box touching nothing is removed; the inside box and the crossing box both
            // stay.
            EditorUtils.EraseEntitiesNotCrossed(new WExtents(new Point2d(0, 0), new Point2d(10, 10)));
            Assert.Equal(new[] { inside, across }, ModelSpace().Select(e => e.Id));

            EditorUtils.EraseEntitiesInside(new WExtents(new Point2d(0, 0), new Point2d(10, 10)));
            Assert.Equal(new[] { across }, ModelSpace().Select(e => e.Id));
        }

        [Fact]
        public void FencedPolylinesAreClippedAtTheBorder()
        {
            var line = new AcPolyline();
            line.addPoint(new Point2d(5, 5));
            line.addPoint(new Point2d(15, 5));
            var id = line.CreateAndAppendToDatabase();

            EditorUtils.ClipFenceEntities(new WExtents(new Point2d(0, 0), new Point2d(10, 10)));

            var clipped = Open<Polyline>(id);
            Assert.Equal(new[] { new Point2d(5, 5), new Point2d(10, 5) }, Enumerable.Range(0, clipped.NumberOfVertices).Select(clipped.GetPoint2dAt));
        }

        [Fact]
        public void AnIndexColourIsDrawnAsThatIndex()
        {
            var line = new AcPolyline(new Point2dCollection { new Point2d(0, 0), new Point2d(1, 1) });
            // Index 1 stays an ACI colour and is not turned into RGB.
            line.setColorIndex(1);

            var drawn = Open<Polyline>(line.CreateAndAppendToDatabase());

            Assert.Equal((Autodesk.AutoCAD.Colors.ColorMethod.ByAci, (short)1), (drawn.Color.ColorMethod, drawn.Color.ColorIndex));
        }

        [Fact]
        public void LayersAreListedAndEmptyingOneErasesOnlyItsEntities()
        {
            var layer = new AcLayer("L1");
            var layerId = layer.create();
            var onLayer = new AcPolyline(new Point2dCollection { new Point2d(0, 0), new Point2d(1, 1) });
            onLayer.setLayer("L1");
            onLayer.CreateAndAppendToDatabase();
            var kept = Box(0, 0, 1, 1);

            // Two layers: the default 0 and the new L1.
            Assert.Equal(2, AcLayers.get().Count);
            Assert.Equal("0", Open<LayerTableRecord>(AcLayers.defaultLayerId()).Name);
            long erased = 0;
            // erased is set to the number of entities removed from the given layers, here the one
            // polyline on L1.
            AcLayers.empty(new ObjectIdCollection { layerId }, ref erased);

            Assert.Equal(1, erased);
            Assert.Equal(new[] { kept }, ModelSpace().Select(e => e.Id));
            AcLayers.list(AcLayers.get());
            // Each layer name is printed on its own line, 0 before L1.
            Assert.Contains("\r\n0\r\nL1", output.ToString());
        }

        [Fact]
        public void MarkerBlocksAreDefinedAndInsertedWithGonRotationAndScale()
        {
            var marker = AcBlock.createAcDirectionMarker(null);
            // Asking again by name returns the same definition id.
            Assert.Equal(marker, AcBlock.createAcDirectionMarker("AcDirectionMarker"));
            Assert.NotEqual(ObjectId.Null, AcBlock.createAcErasedMarkerPoints(null));
            // The points marker returns the existing definition, so a second call gives its id.
            Assert.Equal(new AcBlock("AcErasedMarkerPoints").getObjectId(), AcBlock.createAcErasedMarkerPoints(null));

            var reference = new AcBlockReference(new Point2d(3, 4));
            Assert.True(reference.setBlockTableRecord("AcDirectionMarker"));
            Assert.False(reference.setBlockTableRecord("NoSuchBlock"));
            reference.setRotationGon("300");
            reference.setRotationGon("0");
            reference.setScaleFactors(2, 100);
            ObjectId id;
            using (var tr = Ac.TM().StartTransaction())
            {
                // The reference is added in the caller's transaction, so it is stored only by the
                // Commit that follows.
                id = reference.createAndAppendToDB(tr);
                tr.Commit();
            }

            var inserted = Open<BlockReference>(id);
            Assert.Equal((marker, Math.PI, 4.0), (inserted.BlockTableRecord, inserted.Rotation, inserted.ScaleFactors.X));
        }

        [Fact]
        public void LabelIsDrawnAsMTextInItsLayerAndBoldStyleWithUnderlineAndFrame()
        {
            var style = new LabelStyle();
            style.Bold = true;
            style.SetLayerAndTextStyle("LABELS", "Label");
            style.SetStyleAlignment("Left", "Capline");
            style.SetColor("#FF0000");
            style.Underline = true;
            style.FrameLineColorUsed = true;

            style.DrawLabel("Text", new Point3d(10, 20, 0), 0.0);

            var entities = ModelSpace();
            var text = (MText)entities[0];
            // Bold adds _Bold to the text style name, and Left with Capline gives a TopLeft
            // attachment.
            Assert.Equal(("Text", AttachmentPoint.TopLeft, "LABELS", "Label_Bold"), (text.Contents, text.Attachment, text.Layer, Open<TextStyleTableRecord>(text.TextStyleId).Name));
            Assert.Equal((255, 0, 0), ((int)text.Color.Red, (int)text.Color.Green, (int)text.Color.Blue));
            // The text is followed by one open and one closed polyline, all on the label's layer.
            Assert.Equal(new[] { false, true }, entities.Skip(1).Cast<Polyline>().Select(p => p.Closed));
            Assert.All(entities, e => Assert.Equal("LABELS", e.Layer));
            // Empty contents draw nothing and return null.
            Assert.Null(new AcMText(Point3d.Origin, 0, "", style).Create());
        }

        [Fact]
        public void ObjectDataTableIsAddedOnceAndAValueIsWrittenToTheObjectsRecord()
        {
            var definitions = new FieldDefinitions();
            definitions.Add(new FieldDefinition("NAME", "none"));
            definitions.Add(new FieldDefinition("KIND", "k"));
            var id = Box(0, 0, 1, 1);

            Assert.True(AcODTable.AddTable("T1", definitions));
            // A second add under the same name returns false.
            Assert.False(AcODTable.AddTable("T1", definitions));
            Assert.True(AcODTable.AddOrUpdateOD("T1", id, "KIND", "pipe"));
            // Writing into an unknown table returns false.
            Assert.False(AcODTable.AddOrUpdateOD("NOSUCH", id, "KIND", "pipe"));

            var records = HostMapApplicationServices.Application.ActiveProject.ODTables["T1"].GetObjectTableRecords(0, id, Autodesk.Gis.Map.Constants.OpenMode.ForRead, false);
            var record = records.Cast<Autodesk.Gis.Map.ObjectData.Record>().Single();
            // NAME keeps its default none while KIND holds the value written.
            Assert.Equal(("none", "pipe"), (record[0].StrValue, record[1].StrValue));
        }

        [Fact]
        public void OverlappedPartsOfSegmentsAreSplitFromTheRest()
        {
            var a = new List<LineSegment2d> { new LineSegment2d(new Point2d(0, 0), new Point2d(10, 0)), new LineSegment2d(new Point2d(0, 5), new Point2d(10, 5)) };
            var b = new List<LineSegment2d> { new LineSegment2d(new Point2d(0, 0), new Point2d(4, 0)) };

            // Worked example: b's piece 0..4 covers the start of the first a segment, which splits
            // into an overlap 0..4 and a rest 4..10; the second segment stays whole and the
            // matched piece leaves b.
            AcOverlapedLineSegments.search_Overlaped_LineSegments(ref a, ref b, out var overlaped, out var notOverlaped, ObjectId.Null);

            Assert.Equal(new[] { (new Point2d(0, 0), new Point2d(4, 0)) }, overlaped.Select(s => (s.StartPoint, s.EndPoint)));
            Assert.Equal(new[] { (new Point2d(4, 0), new Point2d(10, 0)), (new Point2d(0, 5), new Point2d(10, 5)) }, notOverlaped.Select(s => (s.StartPoint, s.EndPoint)));
            Assert.Empty(b);
            // Nothing is drawn when ObjectId.Null is passed.
            Assert.Empty(ModelSpace());
        }

        [Fact]
        public void APieceRunningAgainstTheSegmentLeavesTheSameRestAsOneRunningWithIt()
        {
            // The reversed piece 6..2 leaves 0-2 and 6-10.
            Assert.Equal("0-2;6-10", OverlapRest((6, 2)));
            Assert.Equal("10-7;2-5", OverlapRest((0, 2), (7, 5)));
            // Pieces 0..2 and 4..2 together cover 0..4, leaving only 4-10.
            Assert.Equal("4-10", OverlapRest((0, 2), (4, 2)));
        }

        /// <summary>The not overlapped rest of (0,0)-(10,0) under pieces (from x, to x) at y = 0.</summary>
        private static string OverlapRest(params (double From, double To)[] pieces)
        {
            var a = new List<LineSegment2d> { new LineSegment2d(new Point2d(0, 0), new Point2d(10, 0)) };
            var b = pieces.Select(p => new LineSegment2d(new Point2d(p.From, 0), new Point2d(p.To, 0))).ToList();
            AcOverlapedLineSegments.search_Overlaped_LineSegments(ref a, ref b, out _, out var notOverlaped, ObjectId.Null);
            // Each rest is written as start X and end X in their default format.
            return string.Join(";", notOverlaped.Select(s => $"{s.StartPoint.X}-{s.EndPoint.X}"));
        }

        [Fact]
        public void GonBecomesRadiansAndBoundariesGiveMidPointAndAxes()
        {
            // The results fit (100 − gon) · π/200 taken modulo a full turn: 50 gives π/4, and 300
            // gives −π, which is the same angle as π.
            Assert.Equal(0.0, AcMath.convertGonToRadiant(100));
            Assert.Equal(Math.PI / 4, AcMath.convertGonToRadiant(50), 12);
            Assert.Equal(Math.PI, AcMath.convertGonToRadiant(300), 12);

            double major = 0, minor = 0;
            var pts = new Point3dCollection { new Point3d(0, 4, 0), new Point3d(10, 4, 0), new Point3d(0, 0, 0), new Point3d(10, 0, 0) };
            // Worked example: the corners of a 10 by 4 box give the midpoint 5,2, and the axes 6
            // and 3 are half the sides plus the 1.0 passed last.
            var mid = AcMath.GetMidPointFromBoundary(ref major, ref minor, pts, 1.0);
            Assert.Equal((5.0, 2.0, 6.0, 3.0), (mid.X, mid.Y, major, minor));
        }
    }
}
