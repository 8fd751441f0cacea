/*
 * Runs commands in a host session with the FDO part loaded and checks the FLIST listing and the
 * AcGeomUtil helpers. MAPFEATURE creates features of a class from WKT text, FLIST prints what a
 * window or ALL picks, and Reader and Geometry read features of a TEST layer back for the helpers.
 * The session prints into output; a test notes its length before a command and checks only the
 * text after it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Gis.Map.Platform.Interop;
using BELDERIX.IM.AC.API.Fdo;
using Belderix.Host;
using OSGeo.FDO.Common;
using OSGeo.MapGuide;
using Xunit;

namespace BELDERIX.IM.AC.API.Fdo.Tests
{
    /// <summary>
    /// Rotations come from trigonometry and may differ in the last bits, so equality allows 1e-12;
    /// the constant hash sends every pair to Equals, since values within tolerance must hash alike.
    /// </summary>
    internal class Tolerance : IEqualityComparer<double>
    {
        public bool Equals(double a, double b) => Math.Abs(a - b) < 1e-12;

        public int GetHashCode(double value) => 0;
    }

    public class FdoTests
    {
        private readonly HostSession session;
        private readonly StringWriter output = new StringWriter();

        /// <summary>A host session with this part loaded and a new drawing open.</summary>
        public FdoTests()
        {
            session = new HostSession(output);
            session.LoadAssemblies(new[] { typeof(AcGeomUtil).Assembly.Location });
            session.Start(null);
        }

        /// <summary>A reader over new features of a layer of the class, as a selection of them gives it.</summary>
        private static MgFeatureReader Reader(params string[] geometries)
        {
            var layer = new MgLayerBase("TEST", "Geometry");
            // The features each WKT text adds are gathered in order, and selecting them yields a
            // reader over the layer's Geometry property.
            var ids = geometries.SelectMany(layer.AddFeature).ToArray();
            return AcMapFeatureEntityService.GetFeatures(ids).GetSelectedFeatures(layer, "TEST", false);
        }

        private static MgGeometry Geometry(string text)
        {
            var reader = Reader(text);
            // The reader starts before the first feature, so ReadNext must come before
            // GetGeometry; the AGF bytes returned are parsed into an MgGeometry.
            reader.ReadNext();
            return new MgAgfReaderWriter().Read(reader.GetGeometry("Geometry"));
        }

        [Fact]
        public void FlistListsEachPickedFeatureOnceWithItsVertices()
        {
            session.Execute("MAPFEATURE PIPES \"LINESTRING (0 0, 10 0)\" \"LINESTRING (0 5, 2.5 5)\"");
            session.Execute("MAPFEATURE PARCELS \"POINT (40 1.5)\"");
            var start = output.ToString().Length;

            // The window from -1,-1 to 11,6 holds both PIPES lines, at y 0 and y 5, but not the
            // PARCELS point at x 40.
            Assert.True(session.Execute("FLIST W -1,-1 11,6"));

            // Only class headers and vertex lines are kept: PIPES is named once for both features,
            // and the last vertex of each two-point line carries [2].
            var lines = output.ToString().Substring(start).Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Contains("Point") || l.StartsWith("FeatureClass")).ToList();
            Assert.Equal(new[]
            {
                "FeatureClass: PIPES",
                "     Point          0.0000          0.0000",
                "     Point         10.0000          0.0000 [2]",
                "     Point          0.0000          5.0000",
                "     Point          2.5000          5.0000 [2]",
            }, lines);
        }

        [Fact]
        public void FlistPrintsNothingWhenThePickHoldsNoFeature()
        {
            session.Execute("MAPFEATURE PIPES \"LINESTRING (0 0, 10 0)\"");
            var start = output.ToString().Length;

            session.Execute("FLIST W 100,100 200,200");
            session.Execute("FLIST");

            Assert.DoesNotContain("FeatureClass", output.ToString().Substring(start));
        }

        [Fact]
        public void CurvesAreListedSegmentBySegmentAndArcsAsThreePoints()
        {
            session.Execute("MAPFEATURE PIPES \"CURVESTRING (0 10 (LINESTRINGSEGMENT (5 10), CIRCULARARCSEGMENT (7.5 12.5, 10 10)))\"");
            var start = output.ToString().Length;

            session.Execute("FLIST ALL");

            var listed = output.ToString().Substring(start);
            Assert.Contains("MgCurveString [2]", listed);
            // Five points: the line segment gives 0,10 and 5,10, and the arc gives its start 5,10,
            // its middle 7.5,12.5 and its end 10,10.
            Assert.Equal(5, listed.Split('\n').Count(l => l.TrimStart().StartsWith("Point")));
            Assert.Contains("     Point          7.5000         12.5000", listed);
        }

        [Fact]
        public void MidPointsOfALineStringCarryTheDirectionOfEachSegment()
        {
            Point2dCollection points = null;
            DoubleCollection rotations = null;

            // Two segments give two midpoints: (0,0)-(10,0) gives 5,0 at angle 0, and
            // (10,0)-(10,10) gives 10,5 at π/2.
            var count = AcGeomUtil.GetMidPoints((MgLineString)Geometry("LINESTRING (0 0, 10 0, 10 10)"), ref points, ref rotations);

            Assert.Equal(2, count);
            Assert.Equal(new[] { new Point2d(5, 0), new Point2d(10, 5) }, points);
            Assert.Equal(new[] { 0, Math.PI / 2 }, rotations, new Tolerance());
        }

        [Fact]
        public void MidPointOfAnArcIsItsControlPointTurnedAlongItsChord()
        {
            Point2dCollection points = null;
            DoubleCollection rotations = null;

            // The line (0,0)-(0,10) gives 0,5 at π/2; the arc from 0,10 over 5,15 to 10,10 gives
            // its control point 5,15 at angle 0, the direction of its chord.
            var count = AcGeomUtil.GetMidPoints((MgCurveString)Geometry("CURVESTRING (0 0 (LINESTRINGSEGMENT (0 10), CIRCULARARCSEGMENT (5 15, 10 10)))"), ref points, ref rotations);

            Assert.Equal(2, count);
            Assert.Equal(new[] { new Point2d(0, 5), new Point2d(5, 15) }, points);
            Assert.Equal(new[] { Math.PI / 2, 0 }, rotations, new Tolerance());
        }

        [Fact]
        public void LineGeometriesAreReadOnlyWhenTheFirstIsALine()
        {
            var reader = Reader("LINESTRING (0 0, 1 1)", "POINT (5 5)");
            MgGeometryCollection lines = null;
            Assert.Equal(2, AcGeomUtil.GetGeometriesLine(ref reader, "Geometry", ref lines));

            reader = Reader("POINT (5 5)", "LINESTRING (0 0, 1 1)");
            MgGeometryCollection none = null;
            Assert.Equal(0, AcGeomUtil.GetGeometriesLine(ref reader, "Geometry", ref none));

            reader = Reader("POINT (5 5)", "LINESTRING (0 0, 1 1)");
            // lines still holds the two geometries of the first call, so the count of 4 and the
            // point at index 2 show GetGeometries appending to it in reading order.
            Assert.Equal(4, AcGeomUtil.GetGeometries(ref reader, "Geometry", ref lines));
            Assert.Equal("GeometryType_Point", AcGeomUtil.GetFdoGeometryTypeString(lines[2].GeometryType));
        }

        [Fact]
        public void LinesAndSegmentsJoinConsecutiveVertices()
        {
            var line = (MgLineString)Geometry("LINESTRING (0 0, 3 4, 3 8)");
            var lines = new Line2dCollection();
            var segments = new List<LineSegment2d>();

            Assert.Equal(2, AcGeomUtil.GetLines(ref line, ref lines));
            Assert.Equal(2, AcGeomUtil.GetLineSegments(ref line, ref segments));
            Assert.Equal(new Point2d(3, 4), lines[1].StartPoint);
            // Three vertices give two lines and two segments, of length 5 from 0,0 to 3,4 and of
            // length 4 from 3,4 to 3,8.
            Assert.Equal(new[] { 5.0, 4.0 }, segments.Select(s => s.StartPoint.GetDistanceTo(s.EndPoint)));
        }
    }
}
