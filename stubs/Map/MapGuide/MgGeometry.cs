// Stand-in for MapGuide's OSGeo.MapGuide.MgGeometry: the base of the geometries, which report
// their kind as the number of OSGeo.FDO.Common.GeometryType. Overlays (union, difference, ...),
// buffers and spatial predicates are computed by NetTopologySuite on the planar shape (arcs as
// chords of at most 5°); an empty result is null.
using System;
using System.Collections.Generic;
using System.Linq;
using OSGeo.FDO.Common;
using Nts = NetTopologySuite.Geometries;

namespace OSGeo.MapGuide
{
    /// <summary>
    /// Every overlay and predicate converts both operands to NetTopologySuite and the result back,
    /// so a result is never a curve geometry: curve strings and curve polygons come back as line
    /// strings and polygons. Buffer ignores its measure argument. Z survives both ways unless it is
    /// NaN. Outside mixed collections, Equals compares topologically, so a polygon equals the same
    /// area started at another vertex.
    /// </summary>
    public abstract class MgGeometry
    {
        protected MgGeometry(GeometryType geometryType)
        {
            GeometryType = (int)geometryType;
        }

        public int GeometryType { get; }

        /// <summary>The member geometries of a multi-geometry; none for a simple one.</summary>
        internal virtual IReadOnlyList<MgGeometry> Members => new MgGeometry[0];

        public MgGeometry Buffer(double distance, MgMeasure measure) => FromNts(ToNts().Buffer(distance));

        public MgGeometry Union(MgGeometry other) => FromNts(ToNts().Union(other.ToNts()));

        public MgGeometry Difference(MgGeometry other) => FromNts(ToNts().Difference(other.ToNts()));

        public MgGeometry Intersection(MgGeometry other) => FromNts(ToNts().Intersection(other.ToNts()));

        public MgGeometry SymetricDifference(MgGeometry other) => FromNts(ToNts().SymmetricDifference(other.ToNts()));

        public bool Contains(MgGeometry other) => ToNts().Contains(other.ToNts());

        public bool Crosses(MgGeometry other) => ToNts().Crosses(other.ToNts());

        public bool Disjoint(MgGeometry other) => ToNts().Disjoint(other.ToNts());

        public bool Intersects(MgGeometry other) => ToNts().Intersects(other.ToNts());

        public bool Overlaps(MgGeometry other) => ToNts().Overlaps(other.ToNts());

        public bool Touches(MgGeometry other) => ToNts().Touches(other.ToNts());

        public bool Within(MgGeometry other) => ToNts().Within(other.ToNts());

        /// <summary>True when both cover the same points (mixed collections: the same parts).</summary>
        public bool Equals(MgGeometry other)
        {
            if (other == null)
            {
                return false;
            }
            Nts.Geometry a = ToNts(), b = other.ToNts();
            return a.OgcGeometryType == Nts.OgcGeometryType.GeometryCollection || b.OgcGeometryType == Nts.OgcGeometryType.GeometryCollection
                ? a.Normalized().EqualsExact(b.Normalized())
                : a.EqualsTopologically(b);
        }

        private static readonly Nts.GeometryFactory Factory = new Nts.GeometryFactory();

        internal Nts.Geometry ToNts()
        {
            switch (this)
            {
                case MgPoint point:
                    return Factory.CreatePoint(Planar(point.Coordinate));
                case MgLineString line:
                    return Factory.CreateLineString(line.Coordinates.Select(Planar).ToArray());
                case MgPolygon polygon:
                    return Factory.CreatePolygon(Ring(polygon.ExteriorRing.Coordinates), Enumerable.Range(0, polygon.GetInteriorRingCount()).Select(i => Ring(polygon.GetInteriorRing(i).Coordinates)).ToArray());
                case MgCurveString curve:
                    return Factory.CreateLineString(Points(curve.Segments).Select(Planar).ToArray());
                case MgCurvePolygon polygon:
                    return Factory.CreatePolygon(Ring(Points(polygon.ExteriorRing.Segments)), Enumerable.Range(0, polygon.GetInteriorRingCount()).Select(i => Ring(Points(polygon.GetInteriorRing(i).Segments))).ToArray());
                default:
                    return Factory.BuildGeometry(Members.Select(m => m.ToNts()).ToList());
            }
        }

        internal static MgGeometry FromNts(Nts.Geometry geometry)
        {
            if (geometry == null || geometry.IsEmpty)
            {
                return null;
            }
            var members = geometry is Nts.GeometryCollection collection ? collection.Geometries.Select(FromNts).Where(m => m != null).ToList() : null;
            switch (geometry)
            {
                case Nts.Point point:
                    return new MgPoint(Mg(point.Coordinate));
                case Nts.LineString line:
                    return new MgLineString(line.Coordinates.Select(Mg).ToList());
                case Nts.Polygon polygon:
                    return new MgPolygon(new MgLinearRing(polygon.ExteriorRing.Coordinates.Select(Mg).ToList()), polygon.InteriorRings.Select(r => new MgLinearRing(r.Coordinates.Select(Mg).ToList())).ToList());
                case Nts.MultiPoint _:
                    return new MgMultiPoint(members.Cast<MgPoint>().ToList());
                case Nts.MultiLineString _:
                    return new MgMultiLineString(members.Cast<MgLineString>().ToList());
                case Nts.MultiPolygon _:
                    return new MgMultiPolygon(members.Cast<MgPolygon>().ToList());
                default:
                    return new MgMultiGeometry(members);
            }
        }

        /// <summary>The points of a curve, each joint once.</summary>
        private static List<MgCoordinate> Points(IEnumerable<MgCurveSegment> segments)
        {
            var points = new List<MgCoordinate>();
            foreach (var segment in segments)
            {
                var piece = segment is MgArcSegment arc ? arc.Points() : ((MgLinearSegment)segment).Coordinates;
                points.AddRange(points.Count > 0 ? piece.Skip(1) : piece);
            }
            return points;
        }

        /// <summary>A closed ring through the points (the first repeated at the end when it is not already).</summary>
        private static Nts.LinearRing Ring(IReadOnlyList<MgCoordinate> points)
        {
            var coordinates = points.Select(Planar).ToList();
            if (!coordinates[0].Equals2D(coordinates[coordinates.Count - 1]))
            {
                coordinates.Add(coordinates[0].Copy());
            }
            return Factory.CreateLinearRing(coordinates.ToArray());
        }

        private static Nts.Coordinate Planar(MgCoordinate c) => double.IsNaN(c.Z) ? new Nts.Coordinate(c.X, c.Y) : new Nts.CoordinateZ(c.X, c.Y, c.Z);

        private static MgCoordinate Mg(Nts.Coordinate c) => double.IsNaN(c.Z) ? new MgCoordinate(c.X, c.Y) : new MgCoordinate(c.X, c.Y, c.Z);
    }
}
