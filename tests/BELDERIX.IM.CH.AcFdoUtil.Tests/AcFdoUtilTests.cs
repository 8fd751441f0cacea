/*
 * Tests the geometry, expression and property helpers against features on layers created in a host
 * session started with the helper assembly loaded. Reader adds features to a new, numbered layer
 * and returns a feature reader over them. Geometries reads that reader's geometry column into a
 * collection through the helper under test. Area and Length work out areas and lengths from
 * coordinates, so results can be checked by size. The host's console output goes into a
 * StringWriter, so the tests can check the messages the helpers write.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Gis.Map.Platform.Interop;
using Belderix.Host;
using OSGeo.MapGuide;
using Xunit;

namespace BELDERIX.IM.CH.AcFdoUtil.Tests
{
    /// <summary>
    /// The helpers of the library, called as the parts that use it call them (labels read feature
    /// properties and font heights, the map renderer cuts and labels line geometries), on features
    /// of map layers drawn in a drawing that the host program opened with the library loaded.
    /// </summary>
    public class AcFdoUtilTests
    {
        private readonly StringWriter output = new StringWriter();
        /// <summary>
        /// Counts the layers made, so each Reader call creates a layer with a new name.
        /// </summary>
        private int layers;

        public AcFdoUtilTests()
        {
            // The session is not kept in a field; the constructor only needs it started.
            var session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(AcFdoTools).Assembly.Location });
            session.Start(null);
        }

        /// <summary>A reader over new features of a new layer, as a selection of them gives it.</summary>
        private MgFeatureReader Reader(params (string Geometry, Dictionary<string, object> Values)[] features)
        {
            // Pre-increment: the first layer is named Layer1.
            var layer = new MgLayerBase("Layer" + ++layers, "Geometry");
            // A null value dictionary is replaced by an empty one. The ids each AddFeature returns
            // are flattened into one array.
            var ids = features.SelectMany(f => layer.AddFeature(f.Geometry, f.Values ?? new Dictionary<string, object>())).ToArray();
            // Reading the selected ids back gives the kind of reader a selection gives; tests call
            // ReadNext before reading the first feature.
            return AcMapFeatureEntityService.GetFeatures(ids).GetSelectedFeatures(layer, layer.FeatureClassName, false);
        }

        private MgGeometryCollection Geometries(params string[] texts)
        {
            var reader = Reader(texts.Select(t => (t, (Dictionary<string, object>)null)).ToArray());
            MgGeometryCollection geometries = null;
            // getGeometries fills the collection passed by ref, which is null on entry.
            AcGeomUtil.getGeometries(ref reader, "Geometry", ref geometries);
            return geometries;
        }

        private static List<MgCoordinate> Coordinates(MgCoordinateIterator iterator)
        {
            var coordinates = new List<MgCoordinate>();
            while (iterator.MoveNext())
            {
                coordinates.Add(iterator.GetCurrent());
            }
            return coordinates;
        }

        private static double Area(MgGeometry geometry)
        {
            double Ring(MgLinearRing ring)
            {
                var c = Coordinates(ring.GetCoordinates());
                // Shoelace formula over consecutive points of a closed ring. For the square (0 0,
                // 2 0, 2 2, 0 2, 0 0) the terms are 0, 4, 4 and 0, so the area is 8 / 2 = 4.
                return Math.Abs(c.Zip(c.Skip(1), (a, b) => a.X * b.Y - b.X * a.Y).Sum() / 2);
            }
            // A multipolygon sums its parts; a polygon is its exterior ring minus each interior
            // ring.
            return geometry is MgMultiPolygon multi ? Enumerable.Range(0, multi.Count).Sum(i => Area(multi.GetPolygon(i)))
                : Ring(((MgPolygon)geometry).GetExteriorRing()) - Enumerable.Range(0, ((MgPolygon)geometry).GetInteriorRingCount()).Sum(i => Ring(((MgPolygon)geometry).GetInteriorRing(i)));
        }

        private static double Length(MgGeometry geometry)
        {
            if (geometry is MgMultiLineString multi)
            {
                return Enumerable.Range(0, multi.Count).Sum(i => Length(multi.GetLineString(i)));
            }
            var c = Coordinates(((MgLineString)geometry).GetCoordinates());
            // Sums the distances between consecutive points: LINESTRING (0 0, 4 0, 4 2) gives 4 +
            // 2 = 6.
            return c.Zip(c.Skip(1), (a, b) => Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y))).Sum();
        }

        [Fact]
        public void FontHeightExpressionsAreEvaluated()
        {
            // (10 + 2) * 3 evaluates to 36.
            Assert.Equal(36, AcFdoConvert.ConvertDoubleExpressionFDO("(10 + 2) * 3"));
            Assert.Equal(2.5, AcFdoConvert.ConvertDoubleExpressionFDO("2.5"));
            // A value beyond the Int32 range still comes back whole as a double.
            Assert.Equal(5000000000, AcFdoConvert.ConvertDoubleExpressionFDO("5000000000"));
            // A property name counts as 0; division by zero is infinite.
            Assert.Equal(2, AcFdoConvert.ConvertDoubleExpressionFDO("HEIGHT + 2"));
            Assert.Equal(double.PositiveInfinity, AcFdoConvert.ConvertDoubleExpressionFDO("1 / 0"));
            // Text and unparsable input give NaN; only a literal that is no value is reported.
            Assert.True(double.IsNaN(AcFdoConvert.ConvertDoubleExpressionFDO("'abc'")));
            Assert.True(double.IsNaN(AcFdoConvert.ConvertDoubleExpressionFDO("2 *")));
            // Neither the text literal nor the broken expression wrote an "Expression:" line; only
            // the bare property name below does.
            Assert.DoesNotContain("Expression:", output.ToString());
            Assert.True(double.IsNaN(AcFdoConvert.ConvertDoubleExpressionFDO("HEIGHT")));
            Assert.Contains("Expression: HEIGHT", output.ToString());
        }

        [Fact]
        public void FeaturePropertiesAreReadAsText()
        {
            var values = new Dictionary<string, object>
            {
                ["FID"] = 17L, ["TEXT"] = "Weg", ["HEIGHT"] = 2.5, ["VISIBLE"] = true, ["CHANGED"] = new DateTime(2020, 3, 4, 5, 6, 7),
            };
            var reader = Reader(("POINT (1 2)", values), ("POINT (3 4)", new Dictionary<string, object> { ["TEXT"] = null }));
            var properties = reader.GetClassDefinition().GetProperties();
            Assert.True(reader.ReadNext());

            string Read(string name) => AcFdoTools.GetFeatureProperty(ref reader, ref properties, name, out var value) ? value : "(none)";

            Assert.Equal("17", Read("FID"));
            Assert.Equal("Weg", Read("TEXT"));
            // The double is formatted with the current culture, hence 2.5.ToString() rather than a
            // literal.
            Assert.Equal(2.5.ToString(), Read("HEIGHT"));
            Assert.Equal("True", Read("VISIBLE"));
            Assert.Equal("2020-03-04 05:06:07", Read("CHANGED"));
            // No such property, the geometry and a null value (the reader throws) give nothing.
            Assert.Equal("(none)", Read("OTHER"));
            Assert.Equal("(none)", Read("Geometry"));
            Assert.Equal("(none)", Read(""));
            // The second feature, whose TEXT is null.
            Assert.True(reader.ReadNext());
            Assert.Equal("(none)", Read("TEXT"));
        }

        [Fact]
        public void ElementsAreCutOutOfTheUnionOfTheOldOnes()
        {
            // Two 4 by 4 squares that overlap between x 2 and 4; their union is 6 by 4 = 24.
            var old = Geometries("POLYGON ((0 0, 4 0, 4 4, 0 4, 0 0))", "POLYGON ((2 0, 6 0, 6 4, 2 4, 2 0))");
            var cut = Geometries("LINESTRING (3 -1, 3 5)");
            // The entry the collection starts with is gone afterwards, and only the single cut
            // result remains.
            var result = new MgGeometryCollection { old[0] };

            // Tolerance 0.5 widens the cut line into a band 1 wide, leaving 24 - 4 = 20.
            AcFdoGeometryFactory.geometry_Union_Difference(ref old, ref cut, 0.5, ref result);

            // 6 x 4 less the 1 wide strip along x = 3 leaves two pieces of 2.5 x 4.
            var pieces = Assert.IsType<MgMultiPolygon>(Assert.Single(result));
            Assert.Equal(2, pieces.Count);
            Assert.Equal(20, Area(pieces), 6);

            var none = new MgGeometryCollection();
            // With no old geometries the call leaves result as it was.
            AcFdoGeometryFactory.geometry_Union_Difference(ref none, ref cut, 0.5, ref result);
            Assert.Same(pieces, Assert.Single(result));
        }

        [Fact]
        public void OnlyCrossingShapesAreSubtracted()
        {
            var lines = Geometries("LINESTRING (0 0, 10 0)", "LINESTRING (0 5, 10 5)", "LINESTRING (4.5 0.5, 5.5 0.5)");
            var areas = Geometries("POLYGON ((4 -1, 6 -1, 6 1, 4 1, 4 -1))", "POLYGON ((2 4, 3 4, 3 6, 2 6, 2 4))");
            MgGeometryCollection result = null;

            // With tolerance 0, the first line loses x 4 to 6 inside the first box (10 - 2 = 8),
            // and the second loses x 2 to 3 (9). The third line lies wholly inside the first box
            // and stays whole.
            AcFdoGeometryFactory.geometry_Difference(ref lines, ref areas, 0, ref result);

            // The line inside an area does not cross it and stays whole.
            Assert.Equal(new[] { 8.0, 9.0, 1.0 }, result.Select(g => Math.Round(Length(g), 6)));
            // A line that was cut comes back as a multilinestring of its pieces.
            Assert.IsType<MgMultiLineString>(result[0]);
            // A line that was not cut is returned as the same object.
            Assert.Same(lines[2], result[2]);
        }

        [Fact]
        public void LinesAreCutByLinesUntilNothingCrosses()
        {
            // The second geometry is a triangle, not a line.
            var lines = Geometries("LINESTRING (0 0, 10 0)", "POLYGON ((0 0, 1 0, 1 1, 0 0))");
            var cutters = Geometries("LINESTRING (3 -2, 3 2)", "LINESTRING (7 -2, 7 2)");
            var result = new MgGeometryCollection();

            // The 0.5 bands at x 2.5 to 3.5 and 6.5 to 7.5 cut the line into pieces of 2.5, 3 and
            // 2.5, a total of 8.
            AcFdoGeometryFactory.geometry_Difference2(ref lines, ref cutters, 0.5, ref result);

            // The cutters are buffered into 1 wide bands; the polygon of the first set goes through.
            Assert.Same(lines[1], Assert.Single(result.OfType<MgPolygon>()));
            var pieces = Assert.IsType<MgMultiLineString>(Assert.Single(result.Where(g => !(g is MgPolygon))));
            Assert.Equal(3, pieces.Count);
            Assert.Equal(8, Length(pieces), 6);
        }

        [Fact]
        public void OperationsApplyToEveryPair()
        {
            var first = Geometries("POLYGON ((0 0, 2 0, 2 2, 0 2, 0 0))", "POLYGON ((10 0, 12 0, 12 2, 10 2, 10 0))");
            var second = Geometries("POLYGON ((1 1, 3 1, 3 3, 1 3, 1 1))");
            var results = new MgGeometryCollection();

            // The squares at 0..2 and 1..3 overlap in a 1 by 1 square; the square at 10..12 is
            // disjoint. With true, each pair's relation is written to output, as the next
            // assertion reads.
            AcFdoGeometryFactory.geometry_Operation(ref first, ref second, ref results, AcFdoGeometryFactory.eMapOperation.Intersection, true);

            // The disjoint pair gives nothing.
            Assert.Equal(1, Area(Assert.Single(results)), 6);
            Assert.Contains("Crosses :  False, Disjoint:  False, Intersects:   True", output.ToString());

            // Results are appended, not replaced. Union adds 4 + 4 - 1 = 7 for the overlapping
            // pair and 8 for the disjoint pair; None adds nothing.
            AcFdoGeometryFactory.geometry_Operation(ref first, ref second, ref results, AcFdoGeometryFactory.eMapOperation.Union);
            AcFdoGeometryFactory.geometry_Operation(ref first, ref second, ref results, AcFdoGeometryFactory.eMapOperation.None);
            Assert.Equal(new[] { 1.0, 7.0, 8.0 }, results.Select(g => Math.Round(Area(g), 6)));

            var empty = new MgGeometryCollection();
            // The union of an empty collection is null; the union of a single geometry is that
            // same object.
            Assert.Null(AcFdoGeometryFactory.geometry_Union(ref empty));
            Assert.Same(second[0], AcFdoGeometryFactory.geometry_Union(ref second));
            AcFdoGeometryFactory.geometry_buffer(ref second, 1);
            // Buffering the 2 by 2 square by 1 replaces it in place. The result is 4, plus four 2
            // by 1 sides (8), plus rounded corners that together make a unit circle (π); the lower
            // bound allows for arcs drawn as chords.
            Assert.InRange(Area(second[0]), 4 + 8 + Math.PI - 0.1, 4 + 8 + Math.PI);
        }

        [Fact]
        public void LineGeometriesGiveMidPointsAndSegments()
        {
            // Only the first geometry's type is checked.
            var reader = Reader(("LINESTRING (0 0, 4 0, 4 2)", null), ("POINT (1 1)", null));
            MgGeometryCollection lines = null;
            // Both geometries are taken, and the point keeps its point type.
            Assert.Equal(2, AcGeomUtil.getGeometries_Line(ref reader, "Geometry", ref lines));
            Assert.Equal(OSGeo.FDO.Common.GeometryType.GeometryType_Point, AcGeomUtil.getFdoGeometryType(lines[1].GeometryType));
            reader = Reader(("POINT (1 1)", null), ("LINESTRING (0 0, 1 0)", null));
            MgGeometryCollection points = null;
            // A point first means no lines are read at all, even though a line follows it.
            Assert.Equal(0, AcGeomUtil.getGeometries_Line(ref reader, "Geometry", ref points));

            Point2dCollection midPoints = null;
            DoubleCollection rotations = null;
            // The midpoints of (0 0)-(4 0) and (4 0)-(4 2) are (2 0) and (4 1). Their rotations, 0
            // and π/2, are the directions of the segments.
            Assert.Equal(2, AcGeomUtil.getMidPoints((MgLineString)lines[0], ref midPoints, ref rotations));
            Assert.Equal(new[] { new Point2d(2, 0), new Point2d(4, 1) }, midPoints);
            Assert.Equal(new[] { 0, Math.PI / 2 }, rotations);

            var line = (MgLineString)lines[0];
            var segments = new List<LineSegment2d>();
            // One segment per pair of points; the second ends at the last point, (4 2).
            Assert.Equal(2, AcGeomUtil.getLineSegments(ref line, ref segments));
            Assert.Equal(new Point2d(4, 2), segments[1].EndPoint);

            // A curve: one entry per straight piece, and an arc at its control point along its chord.
            var curve = (MgCurveString)Geometries("CURVESTRING (0 0 (LINESTRINGSEGMENT (2 0), CIRCULARARCSEGMENT (3 1, 2 2)))")[0];
            midPoints = new Point2dCollection();
            rotations = new DoubleCollection();
            // The straight piece from (0 0) to (2 0) gives midpoint (1 0). The arc gives its
            // control point (3 1), with the angle of its chord from (2 0) to (2 2), π/2.
            Assert.Equal(2, AcGeomUtil.getMidPoints(curve, ref midPoints, ref rotations));
            Assert.Equal(new[] { new Point2d(1, 0), new Point2d(3, 1) }, midPoints);
            Assert.Equal(Math.PI / 2, rotations[1], 9);
        }
    }
}
