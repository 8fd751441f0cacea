/*
 * Checks the drawing helpers by drawing through them and reading the results back. The helpers
 * cover layers, polylines, extents boxes, marker blocks, labels, text and line styles, erasing and
 * clipping by extents, splitting overlapped segments, gon and boundary maths, hatches, multilines
 * and picked corners. Each test creates entities through a helper type, then reads model space
 * with ModelSpace or opens one record by id with Open. Both readers use a short read-only
 * transaction of their own. Many checks use Assert.Single or Assert.Empty on model space, so every
 * test relies on starting from an empty drawing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Area;
using BELDERIX.AC.API.Calculations;
using BELDERIX.AC.API.Edit;
using BELDERIX.AC.API.Entities;
using BELDERIX.AC.API.Styles;
using Xunit;

namespace BELDERIX.AC.API.Tests
{
    public class DrawingTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so Start runs before each one; the tests
        /// expect model space empty and layer 0 the only layer when they begin.
        /// </summary>
        public DrawingTests()
        {
            CommandLineAndRibbonTests.Start();
        }

        /// <summary>The entities of model space, read in a transaction of their own.</summary>
        private static List<Entity> ModelSpace()
        {
            using (var tr = AcHelper.TM().StartTransaction())
            {
                var blockTable = (BlockTable)tr.GetObject(AcHelper.DB().BlockTableId, OpenMode.ForRead);
                var modelSpace = (BlockTableRecord)tr.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                // ToList runs every GetObject while the transaction is still open; a lazy Select
                // would only run after the using block had disposed it.
                return modelSpace.Cast<ObjectId>().Select(id => (Entity)tr.GetObject(id, OpenMode.ForRead)).ToList();
            }
        }

        private static T Open<T>(ObjectId id) where T : DBObject
        {
            using (var tr = AcHelper.TM().StartTransaction())
            {
                // The object is returned after its read-only transaction is disposed; callers only
                // read its properties.
                return (T)tr.GetObject(id, OpenMode.ForRead);
            }
        }

        [Fact]
        public void LayerIsCreatedOnceWithItsColourAndCanBeLockedAndTurnedOff()
        {
            var layer = new AcLayer("WATER");
            layer.SetColor(5);
            var id = layer.Create();
            Assert.True(id.IsValid);
            // Creating a name that already exists gives ObjectId.Null instead of a second record,
            // and a fresh AcLayer with the same name finds the first id.
            Assert.Equal(ObjectId.Null, layer.Create());
            Assert.Equal(id, new AcLayer("WATER").GetObjectId());

            // Lock and visibility are set after Create, so they must reach the existing record;
            // the check reads colour index 5, locked and off.
            layer.SetLocked(true);
            layer.SetVisibility(false);
            var record = Open<LayerTableRecord>(id);
            Assert.Equal((5, true, true), (record.Color.ColorIndex, record.IsLocked, record.IsOff));
            // Only 0 and WATER may be in the layer table, which proves the second Create added
            // nothing.
            Assert.Equal(new[] { "0", "WATER" }, AcLayers.Get().Cast<ObjectId>().Select(i => Open<LayerTableRecord>(i).Name));
        }

        [Fact]
        public void EmptyingALayerErasesItsModelSpaceEntitiesOnly()
        {
            var layerId = new AcLayer("GONE").Create();
            using (var tr = AcHelper.TM().StartTransaction())
            {
                // GONE appears twice, so two of the three points share the emptied layer and the
                // count must reach 2.
                foreach (var layer in new[] { "GONE", "0", "GONE" })
                {
                    var point = new AcPoint(new Point2d(1, 1));
                    point.SetLayer(layer);
                    point.CreateAndAppendToDB(tr);
                }
                // Without the commit the points would be rolled back on dispose and nothing would
                // be there to erase.
                tr.Commit();
            }
            long erased = 0;
            // The erased count comes back through the ref argument, started at 0 here.
            AcLayers.Empty(new ObjectIdCollection(new[] { layerId }), ref erased);
            Assert.Equal(2, erased);
            Assert.Equal("0", Assert.Single(ModelSpace()).Layer);
        }

        [Fact]
        public void PolylineFromPointsIsClosedByARepeatedStartAndTakesItsBulgesAndStyle()
        {
            // The last point repeats the first, so the polyline is expected closed with three
            // vertices, not four.
            var points = new Point2dCollection { new Point2d(0, 0), new Point2d(4, 0), new Point2d(4, 3), new Point2d(0, 0) };
            var polyline = new AcPolyline(points);
            // Two bulges for three vertices: the second segment gets 0.5 and the third stays 0, as
            // the check reads 0, 0.5, 0.
            polyline.SetBulges(new DoubleCollection { 0, 0.5 });
            // 0.35 is expected to become LineWeight035; no layer is set, so the entity lands on
            // layer 0.
            polyline.SetLineWeight(0.35);
            polyline.SetLineType("Continuous");
            polyline.SetColorIndex(3);
            polyline.CreateAndAppendToDatabase();

            var drawn = (Polyline)Assert.Single(ModelSpace());
            Assert.True(drawn.Closed);
            Assert.Equal(new[] { 0, 0.5, 0 }, Enumerable.Range(0, drawn.NumberOfVertices).Select(drawn.GetBulgeAt));
            Assert.Equal((LineWeight.LineWeight035, "Continuous", (short)3, "0"), (drawn.LineWeight, drawn.Linetype, drawn.Color.ColorIndex, drawn.Layer));
            // A single point is too few for a polyline, so Create gives null.
            Assert.Null(new AcPolyline(new Point2dCollection { new Point2d(1, 1) }).Create());
        }

        [Fact]
        public void ExtentsAreDrawnAsAClosedBoxOnTheirLayerAndTheirAreaLeavesNoTrace()
        {
            // Corner (0,0), width 10 and height 4 give the area 10 × 4 = 40.
            var extents = new WExtents(new Point2d(0, 0), 10, 4);
            Assert.Equal(40, extents.Area(), 9);
            // Computing the area draws nothing: model space is still empty.
            Assert.Empty(ModelSpace());

            // CreatePolyline also creates the FRAME layer, which is checked to carry colour index
            // 150.
            extents.CreatePolyline("FRAME");
            var box = (Polyline)Assert.Single(ModelSpace());
            Assert.Equal((true, 4, "FRAME", 40.0), (box.Closed, box.NumberOfVertices, box.Layer, box.Area));
            Assert.Equal(150, Open<LayerTableRecord>(new AcLayer("FRAME").GetObjectId()).Color.ColorIndex);
            // Extents from the default constructor draw nothing and return null.
            Assert.Null(new WExtents().CreatePolyline("FRAME"));
        }

        [Fact]
        public void MarkerBlocksAreDefinedOnceAndInsertedScaledToTheMapScale()
        {
            // Asking twice returns the same id, so the dummy block is defined once.
            var dummy = AcBlock.CreateDummyBlock();
            Assert.Equal(dummy, AcBlock.CreateDummyBlock());
            // A null argument still yields a valid id and defines the block named
            // AcDirectionMarker.
            Assert.True(AcBlock.CreateAcDirectionMarker(null).IsValid);
            Assert.True(new AcBlock("AcDirectionMarker").Has());

            var reference = new AcBlockReference(new Point2d(100, 200));
            Assert.True(reference.SetBlockTableRecord(AcBlock.DUMMYBLOCKNAME));
            // The bool tells whether the name exists in the block table.
            Assert.False(reference.SetBlockTableRecord("NoSuchBlock"));
            // The pair (2, 100) is expected to give an X scale of 4, and the gon bearing 100 gives
            // rotation 0, as ConvertGonToRadiant(100) does below.
            reference.SetScaleFactors(2, 100);
            reference.SetRotationGon(100);
            reference.SetLineWeight(0.13);
            using (var tr = AcHelper.TM().StartTransaction())
            {
                reference.CreateAndAppendToDB(tr);
                tr.Commit();
            }
            var inserted = (BlockReference)Assert.Single(ModelSpace());
            Assert.Equal((4.0, 0.0, LineWeight.LineWeight013), (inserted.ScaleFactors.X, inserted.Rotation, inserted.LineWeight));
            // Inserted at y 200, the scaled block spans y 196 to 204.
            Assert.Equal((196.0, 204.0), (inserted.Bounds.Value.MinPoint.Y, inserted.Bounds.Value.MaxPoint.Y));
            Assert.Null(new AcBlockReference().Create());
        }

        [Fact]
        public void LabelIsDrawnAsMTextInItsLayerAndBoldStyleWithUnderlineAndFrame()
        {
            var style = new LabelStyle { Bold = true, Underline = true, FrameLineColorUsed = true };
            style.SetLayerAndTextStyle("LABELS", "Names");
            // The pair (2.5, 500) is expected to give a text height of 1.25.
            style.SetHeight(2.5, 500);
            style.SetColor("ff00ff00");
            // Left with Capline maps to TopLeft, just as Mid with Halfline maps to MiddleCenter
            // further down.
            style.SetStyleAlignment("Left", "Capline");
            style.DrawLabel("Main street", new Point3d(10, 20, 0), 0);

            var entities = ModelSpace();
            var text = Assert.IsType<MText>(entities[0]);
            Assert.Equal(("Main street", 1.25, AttachmentPoint.TopLeft, "LABELS"), (text.Contents, text.TextHeight, text.Attachment, text.Layer));
            // Bold switches to a text style named after the requested one with _Bold appended.
            Assert.Equal("Names_Bold", Open<TextStyleTableRecord>(text.TextStyleId).Name);
            Assert.Equal((byte)255, text.Color.Green);
            // The MText comes first, followed by a two-vertex polyline and a four-vertex one for
            // the underline and the frame.
            Assert.Equal(new[] { 2, 4 }, entities.Skip(1).Cast<Polyline>().Select(p => p.NumberOfVertices));
            Assert.Equal(AttachmentPoint.MiddleCenter, LabelStyle.MapAttachmentPoint("Mid", "Halfline"));
        }

        [Fact]
        public void TextAndLineStylesAreCreatedOnceAndFoundByName()
        {
            // A second call returns the same id, so the style is made once; its font face is
            // Arial.
            var textStyle = AcTextStyle.CreateDummyStyle();
            Assert.Equal(textStyle, AcTextStyle.CreateDummyStyle());
            Assert.Equal("Arial", Open<TextStyleTableRecord>(textStyle).Font.TypeFace);

            var dashed = new AcLineStyle("DASHED");
            dashed.SetDashLengthAt(0, 0.5);
            // A negative dash length stands for a gap in the line pattern.
            dashed.SetDashLengthAt(1, -0.25);
            var lineStyle = dashed.Create();
            Assert.Equal(-0.25, Open<LinetypeTableRecord>(lineStyle).DashLengthAt(1));
            var found = ObjectId.Null;
            // GetObjectId returns ErrorStatus.OK and the id through ref for a known name,
            // InvalidInput for an unknown one.
            Assert.Equal(Autodesk.AutoCAD.Runtime.ErrorStatus.OK, new AcLineStyle("DASHED").GetObjectId(ref found));
            Assert.Equal(lineStyle, found);
            Assert.Equal(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput, new AcLineStyle("NONE").GetObjectId(ref found));
            Assert.True(AcLineStyle.CreateDummyLineStyle().IsValid);
        }

        [Fact]
        public void EntitiesOutsideTheExtentsAreErasedAndWithOverlapsOnlyThoseWhollyInsideStay()
        {
            // At y = 5 in the 10 × 10 box at the origin, (2,8) lies wholly inside, (8,12) crosses
            // x = 10 and (20,30) lies wholly outside.
            var ids = DrawLines((2, 8), (8, 12), (20, 30));
            // The plain variant erases only the wholly outside line and keeps the crossing one.
            AcEditorUtils.EraseEntitiesOutside(new WExtents(new Point2d(0, 0), 10, 10));
            Assert.Equal(ids.Take(2), ModelSpace().Select(e => e.Id));

            // The overlap variant also erases the line that crosses the border, leaving only
            // (2,8).
            AcEditorUtils.EraseEntitiesOutsideWithOverlapedExtents(new WExtents(new Point2d(0, 0), 10, 10));
            Assert.Equal(ids.Take(1), ModelSpace().Select(e => e.Id));

            AcEditorUtils.EraseEntitiesInside(new WExtents(new Point2d(0, 0), 10, 10));
            Assert.Empty(ModelSpace());
        }

        [Fact]
        public void EntitiesOutsideAreErasedAlsoWhenNoneLiesWhollyInside()
        {
            // No line lies wholly inside here, yet the outside one must still go and the crossing
            // one stay.
            var ids = DrawLines((8, 12), (20, 30));
            AcEditorUtils.EraseEntitiesOutside(new WExtents(new Point2d(0, 0), 10, 10));
            Assert.Equal(ids.Take(1), ModelSpace().Select(e => e.Id));
        }

        [Fact]
        public void FencedPolylinesAreClippedAtTheBorderOfTheExtents()
        {
            // The line (5,5)-(15,5) leaves the box at x = 10 and is expected cut to (5,5)-(10,5).
            DrawLines((5, 15));
            // A closed one whose first vertex, given twice, is still outside when its closing segment
            // leaves the extents: that segment too ends at the border.
            var closed = new AcPolyline(new Point2dCollection { new Point2d(5, 15), new Point2d(5, 15), new Point2d(5, 5), new Point2d(8, 5) });
            closed.SetClosed(true);
            var closedId = closed.CreateAndAppendToDatabase();
            AcEditorUtils.ClipFenceEntities(new WExtents(new Point2d(0, 0), 10, 10));
            var clipped = (Polyline)ModelSpace().First();
            Assert.Equal(new[] { new Point2d(5, 5), new Point2d(10, 5) }, new[] { clipped.GetPoint2dAt(0), clipped.GetPoint2dAt(1) });
            var clippedClosed = Open<Polyline>(closedId);
            // Each outside vertex moves to where its segment meets y = 10; the closing segment
            // (8,5)-(5,15) does so halfway, at (6.5,10), and (5,15)-(5,5) at (5,10), so four
            // vertices remain.
            Assert.Equal(new[] { new Point2d(6.5, 10), new Point2d(5, 10), new Point2d(5, 5), new Point2d(8, 5) }, Enumerable.Range(0, clippedClosed.NumberOfVertices).Select(clippedClosed.GetPoint2dAt));
        }

        [Fact]
        public void OverlappedPartsOfSegmentsAreSplitFromTheRest()
        {
            var a = new List<LineSegment2d> { new LineSegment2d(new Point2d(0, 0), new Point2d(10, 0)), new LineSegment2d(new Point2d(0, 5), new Point2d(10, 5)) };
            var b = new List<LineSegment2d> { new LineSegment2d(new Point2d(4, 0), new Point2d(0, 0)) };
            // b runs backwards from x 4 to 0 over the first segment of a; the second segment of a,
            // at y 5, has no partner.
            AcOverlapedLineSegments.Search_Overlaped_LineSegments(ref a, ref b, out var overlapped, out var notOverlapped, ObjectId.Null);
            // The overlapped piece follows the direction of a, from 0 to 4.
            Assert.Equal((0.0, 4.0), (Assert.Single(overlapped).StartPoint.X, overlapped[0].EndPoint.X));
            // The rests come in order: the remainder 4-10 of the first segment, then the whole
            // second one.
            Assert.Equal(new[] { (4.0, 10.0, 0.0), (0.0, 10.0, 5.0) }, notOverlapped.Select(s => (s.StartPoint.X, s.EndPoint.X, s.StartPoint.Y)));
            // b is passed by ref and ends empty once its piece is used.
            Assert.Empty(b);
        }

        [Fact]
        public void APieceRunningAgainstTheSegmentLeavesTheSameRestAsOneRunningWithIt()
        {
            // A piece from 6 back to 2 cuts the same hole as one from 2 to 6.
            Assert.Equal("0-2;6-10", OverlapRest((6, 2)));
            // After 0-2 the rest is 2-10; the reversed piece 7-5 splits it into 10-7 and 2-5,
            // listed in that order and direction.
            Assert.Equal("10-7;2-5", OverlapRest((0, 2), (7, 5)));
            // The reversed piece 4-2 adjoins the hole left by 0-2, so only 4-10 remains.
            Assert.Equal("4-10", OverlapRest((0, 2), (4, 2)));
        }

        [Fact]
        public void PiecesAfterBothEndPiecesAreTakenFromTheRestToo()
        {
            // The end pieces 0-2 and 8-10 go first, and the middle piece 4-6 must still be cut
            // from the rest 2-8, leaving 2-4 and 6-8.
            Assert.Equal("2-4;6-8", OverlapRest((0, 2), (8, 10), (4, 6)));
        }

        /// <summary>The not overlapped rest of (0,0)-(10,0) under pieces (from x, to x) at y = 0.</summary>
        private static string OverlapRest(params (double From, double To)[] pieces)
        {
            var a = new List<LineSegment2d> { new LineSegment2d(new Point2d(0, 0), new Point2d(10, 0)) };
            var b = pieces.Select(p => new LineSegment2d(new Point2d(p.From, 0), new Point2d(p.To, 0))).ToList();
            AcOverlapedLineSegments.Search_Overlaped_LineSegments(ref a, ref b, out _, out var notOverlapped, ObjectId.Null);
            return string.Join(";", notOverlapped.Select(s => $"{s.StartPoint.X}-{s.EndPoint.X}"));
        }

        [Fact]
        public void GonBearingsBecomeRadiansAndBoundariesGiveTheirMidPointAndAxes()
        {
            // The three values fit radians = π/2 − gon × π/200 modulo 2π: 0 gives π/2, 100 gives
            // 0, and 300 gives −π, that is π.
            Assert.Equal(Math.PI / 2, AcMath.ConvertGonToRadiant(0), 12);
            Assert.Equal(0, AcMath.ConvertGonToRadiant(100));
            Assert.Equal(Math.PI, AcMath.ConvertGonToRadiant(300), 12);

            double major = 0, minor = 0;
            // The corners of a 10 × 4 box, given in no ring order.
            var boundary = new Point3dCollection { new Point3d(0, 4, 0), new Point3d(10, 4, 0), new Point3d(0, 0, 0), new Point3d(10, 0, 0) };
            // The mid point is the box centre (5,2); with the value 1, the axes come back through
            // ref as 6 and 3.
            Assert.Equal(new Point3d(5, 2, 0), AcMath.GetMidPointFromBoundary(ref major, ref minor, boundary, 1));
            Assert.Equal((6.0, 3.0), (major, minor));
            // The underline runs 1 below the lower edge y = 0, from x 10 back to x 0.
            Assert.Equal(new[] { new Point3d(10, -1, 0), new Point3d(0, -1, 0) }, AcMath.GetUnderlineFromBoundary(boundary, 1));
        }

        [Fact]
        public void HatchMultilineAndPointTakeTheirSettings()
        {
            var hatch = new AcHatch { PatternName = "ANSI31", PatternScale = 2, Linetype = "Continuous", BackgroundColor = AcHelper.FromColorIndex(2) };
            hatch.SetLineWeight(0.5);
            var created = hatch.Create();
            // Create returns the hatch itself, so its settings are read without opening anything.
            Assert.Equal(("ANSI31", 2.0, LineWeight.LineWeight050, "Continuous", (short)2), (created.PatternName, created.PatternScale, created.LineWeight, created.Linetype, created.BackgroundColor.ColorIndex));

            // The repeated start point closes the multiline, leaving two vertices.
            var multiline = new AcMultiline(new Point2dCollection { new Point2d(0, 0), new Point2d(5, 0), new Point2d(0, 0) });
            multiline.SetScale(2);
            multiline.CreateAndAppendToDatabase();
            var mline = (Mline)Assert.Single(ModelSpace());
            Assert.Equal((true, 2, 2.0), (mline.IsClosed, mline.NumberOfVertices, mline.Scale));
            Assert.Null(new AcMultiline().Create());
        }

        /// <summary>Draws one horizontal polyline at y = 5 per (from x, to x); their ids.</summary>
        private static List<ObjectId> DrawLines(params (double From, double To)[] lines) =>
            lines.Select(l => new AcPolyline(new Point2dCollection { new Point2d(l.From, 5), new Point2d(l.To, 5) }).CreateAndAppendToDatabase()).ToList();

        [Fact]
        public void PickedCornersGiveTheWindowInWorldCoordinates()
        {
            // Answers is a static queue shared by all tests, so it is emptied before the two
            // corners are queued.
            Autodesk.AutoCAD.EditorInput.Editor.Answers.Clear();
            new[] { "10,20", "40,5" }.ToList().ForEach(Autodesk.AutoCAD.EditorInput.Editor.Answers.Enqueue);

            // The corners are taken in order, first 10,20 and then 40,5.
            var extents = AcEditorUtils.SelectCorner();

            // Min and max are sorted per axis, so the picks (10,20) and (40,5) give (10,5) and
            // (40,20); rounding to six places absorbs error from the conversion to world
            // coordinates.
            Assert.Equal(new Point2d(10, 5), new Point2d(Math.Round(extents.MinPoint.X, 6), Math.Round(extents.MinPoint.Y, 6)));
            Assert.Equal(new Point2d(40, 20), new Point2d(Math.Round(extents.MaxPoint.X, 6), Math.Round(extents.MaxPoint.Y, 6)));
        }
    }
}
