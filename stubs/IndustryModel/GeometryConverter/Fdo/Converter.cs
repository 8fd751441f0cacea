// Stand-in for the Industry Model's Autodesk.Map.IM.GeometryConverter.Fdo.Converter: turns the
// Industry Model's points, lines and polygons into FDO geometries (stubs/Fdo), XY only. ConvertTo
// without a type answers a pointer as the native converter does: a GCHandle of the geometry, which
// OSGeo.FDO.Geometry.ObjectFactory takes over.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Autodesk.Map.IM.Graphic;
using OSGeo.FDO.Common;
using OSGeo.FDO.Geometry;

namespace Autodesk.Map.IM.GeometryConverter.Fdo
{
    public class Converter
    {
        public bool CanConvertTo(Graphic.Geometry geometry) => geometry is Graphic.Point || geometry is LineString;

        public IntPtr ConvertTo(Graphic.Geometry geometry) => GCHandle.ToIntPtr(GCHandle.Alloc(Convert(geometry)));

        public object ConvertTo(Graphic.Geometry geometry, Type type, API.Dimensionality dimensionality) => Convert(geometry);

        private static FdoGeometry Convert(Graphic.Geometry geometry)
        {
            double[] Coord(Graphic.Point p) => new[] { p.X, p.Y };
            switch (geometry)
            {
                case Graphic.Point point:
                    return new FdoGeometry(GeometryType.GeometryType_Point, new[] { new[] { Coord(point) } });
                case Polygon polygon:
                    return new FdoGeometry(GeometryType.GeometryType_Polygon, new[] { polygon.Ring }.Concat(polygon.Holes.Select(h => h.Ring)).Select(r => r.Select(Coord)));
                case LineString line:
                    return new FdoGeometry(GeometryType.GeometryType_LineString, new[] { line.Points.Select(Coord) });
                default:
                    throw new ArgumentException("Geometry not convertible: " + geometry?.GetType().Name);
            }
        }
    }
}
