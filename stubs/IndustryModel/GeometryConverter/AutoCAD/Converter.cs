// Stand-in for the Industry Model's Autodesk.Map.IM.GeometryConverter.AutoCAD.Converter: turns the
// Industry Model's geometries into AutoCAD ones (stubs/AutoCAD): a point into a Point2d or Point3d,
// a line or the outline of a polygon into a Polyline (a polygon's polyline is closed).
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
                    polyline.AddVertexAt(i, new Point2d(points[i].X, points[i].Y), 0, 0, 0);
                }
                return polyline;
            }
            throw new ArgumentException($"Cannot convert {geometry?.GetType().Name ?? "null"} to {type.Name}.");
        }
    }
}
