// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.Polyline: a chain of straight and arc
// segments in the plane. Each vertex has a point, the bulge of the segment that starts there
// (tangent of a quarter of its angle) and start and end widths.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Polyline : Curve
    {
        private List<(Point2d Point, double Bulge, double StartWidth, double EndWidth)> vertices = new List<(Point2d, double, double, double)>();

        public bool Closed { get; set; }

        public int NumberOfVertices => vertices.Count;

        /// <summary>The width all segments share (0 when they differ); setting it gives every segment that width.</summary>
        public double ConstantWidth
        {
            get => vertices.Count > 0 && vertices.All(v => v.StartWidth == vertices[0].StartWidth && v.EndWidth == vertices[0].StartWidth) ? vertices[0].StartWidth : 0;
            set => vertices = vertices.Select(v => (v.Point, v.Bulge, value, value)).ToList();
        }

        /// <summary>The enclosed area, the closing segment included (straight for an open polyline).</summary>
        public double Area
        {
            get
            {
                var area = 0.0;
                for (var i = 0; i < vertices.Count; i++)
                {
                    var start = vertices[i].Point;
                    var end = vertices[(i + 1) % vertices.Count].Point;
                    area += (start.X * end.Y - end.X * start.Y) / 2;
                    var bulge = i < vertices.Count - 1 || Closed ? vertices[i].Bulge : 0;
                    if (bulge != 0 && start != end)
                    {
                        var arc = new CircularArc2d(start, end, bulge);
                        area += Math.Sign(bulge) * arc.Radius * arc.Radius / 2 * (Math.Abs(arc.Sweep) - Math.Sin(Math.Abs(arc.Sweep)));
                    }
                }
                return Math.Abs(area);
            }
        }

        public override Extents3d? Bounds =>
            Extents3d.Around(Enumerable.Range(0, vertices.Count)
                .SelectMany(i => GetSegmentType(i) == SegmentType.Arc ? GetArcSegment2dAt(i).ExtremePoints() : new[] { vertices[i].Point })
                .Select(p => new Point3d(p.X, p.Y, 0)));

        public void AddVertexAt(int index, Point2d point, double bulge, double startWidth, double endWidth)
        {
            if (index < 0 || index > vertices.Count)
            {
                throw new Runtime.Exception(ErrorStatus.InvalidIndex);
            }
            vertices.Insert(index, (point, bulge, startWidth, endWidth));
        }

        public void RemoveVertexAt(int index) => vertices.RemoveAt(Checked(index));

        public Point2d GetPoint2dAt(int index) => vertices[Checked(index)].Point;

        public double GetBulgeAt(int index) => vertices[Checked(index)].Bulge;

        public void SetPointAt(int index, Point2d point)
        {
            var vertex = vertices[Checked(index)];
            vertices[index] = (point, vertex.Bulge, vertex.StartWidth, vertex.EndWidth);
        }

        public void SetBulgeAt(int index, double bulge)
        {
            var vertex = vertices[Checked(index)];
            vertices[index] = (vertex.Point, bulge, vertex.StartWidth, vertex.EndWidth);
        }

        /// <summary>
        /// The kind of the segment starting at the vertex: Point for a polyline of one vertex,
        /// Empty after the last vertex of an open one, Coincident between equal points.
        /// </summary>
        public SegmentType GetSegmentType(int index)
        {
            Checked(index);
            if (vertices.Count == 1)
            {
                return SegmentType.Point;
            }
            if (index == vertices.Count - 1 && !Closed)
            {
                return SegmentType.Empty;
            }
            if (vertices[index].Point == vertices[(index + 1) % vertices.Count].Point)
            {
                return SegmentType.Coincident;
            }
            return vertices[index].Bulge == 0 ? SegmentType.Line : SegmentType.Arc;
        }

        public LineSegment2d GetLineSegment2dAt(int index) => new LineSegment2d(vertices[Checked(index)].Point, vertices[(index + 1) % vertices.Count].Point);

        public CircularArc2d GetArcSegment2dAt(int index) => new CircularArc2d(vertices[Checked(index)].Point, vertices[(index + 1) % vertices.Count].Point, vertices[index].Bulge);

        /// <summary>"x,y,bulge" a vertex, then "Closed" for a closed polyline.</summary>
        internal override IEnumerable<string> GeometryWords() =>
            vertices.Select(v => string.Join(",", new[] { v.Point.X, v.Point.Y, v.Bulge }.Select(n => n.ToString("R", CultureInfo.InvariantCulture))))
                .Concat(Closed ? new[] { "Closed" } : new string[0]);

        private int Checked(int index) => index >= 0 && index < vertices.Count ? index : throw new Runtime.Exception(ErrorStatus.InvalidIndex);
    }
}
