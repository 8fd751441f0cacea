// Stand-in for the Industry Model's Autodesk.Map.IM.GeometryConverter.AutoCAD.Converter: turns the
// Industry Model's geometries into AutoCAD ones (stubs/AutoCAD): a point into a Point2d or Point3d,
// a line or the outline of a polygon into a Polyline (a polygon's polyline is closed). An arc given by
// its start, middle and end point becomes a bulge at its start; an arc that starts where the last one ended
// goes on from the same vertex.
using System;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Map.IM.GeometryConverter.API;
using Autodesk.Map.IM.Graphic;

namespace Autodesk.Map.IM.GeometryConverter.AutoCAD
{
    public class Converter
    {
        public object ConvertTo(Graphic.Geometry geometry, Type type, Dimensionality dimensionality)
        {
            if (geometry is Graphic.Point point && type == typeof(Point2d))
            {
                return new Point2d(point.X, point.Y);
            }
            if (geometry is Graphic.Point point3d && type == typeof(Point3d))
            {
                return new Point3d(point3d.X, point3d.Y, dimensionality == Dimensionality.D3 ? point3d.Z : 0);
            }
            if (geometry is LineString line && type == typeof(Polyline))
            {
                var points = line.Points.ToList();
                var closed = geometry is Polygon && points.Count > 1 && points[0].X == points[points.Count - 1].X && points[0].Y == points[points.Count - 1].Y;
                if (closed)
                {
                    points.RemoveAt(points.Count - 1);
                }
                var polyline = new Polyline { Closed = geometry is Polygon };
                for (var i = 0; i < points.Count; i++)
                {
                    var bulge = 0.0;
                    if (points[i] is LinePoint start && start.Interpretation == Interpretations.ArcStart && i + 2 < points.Count)
                    {
                        bulge = Bulge(points[i], points[i + 1], points[i + 2]);
                    }
                    var last = polyline.NumberOfVertices - 1;
                    if (bulge != 0 && last >= 0 && polyline.GetPoint2dAt(last).X == points[i].X && polyline.GetPoint2dAt(last).Y == points[i].Y)
                    {
                        polyline.SetBulgeAt(last, bulge);
                    }
                    else
                    {
                        polyline.AddVertexAt(polyline.NumberOfVertices, new Point2d(points[i].X, points[i].Y), bulge, 0, 0);
                    }
                    if (bulge != 0)
                    {
                        i++;
                    }
                }
                return polyline;
            }
            throw new ArgumentException($"Cannot convert {geometry?.GetType().Name ?? "null"} to {type.Name}.");
        }

        /// <summary>The bulge of the arc through the three points: the tangent of a quarter of its angle, positive counter-clockwise.</summary>
        private static double Bulge(Graphic.Point start, Graphic.Point middle, Graphic.Point end)
        {
            var turn = (middle.X - start.X) * (end.Y - middle.Y) - (middle.Y - start.Y) * (end.X - middle.X);
            var angleAtMiddle = System.Math.Abs(System.Math.Atan2(turn, (start.X - middle.X) * (end.X - middle.X) + (start.Y - middle.Y) * (end.Y - middle.Y)));
            return System.Math.Sign(turn) * System.Math.Tan((System.Math.PI - angleAtMiddle) / 2);
        }
    }
}
