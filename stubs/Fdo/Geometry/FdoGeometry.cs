// Stand-in for FDO's geometries: a point, line string or polygon (rings of XY coordinates), read
// from and written to FGF bytes (type, dimensionality, then the counts and coordinates as FDO lays
// them out, little-endian).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using OSGeo.FDO.Common;

namespace OSGeo.FDO.Geometry
{
    public class FdoGeometry : IPoint, ILineString, IPolygon, IDirectPosition, IEnvelope
    {
        public FdoGeometry(Common.GeometryType type, IEnumerable<IEnumerable<double[]>> rings)
        {
            DerivedType = type;
            Rings = rings.Select(r => r.ToList()).ToList();
        }

        public Common.GeometryType DerivedType { get; }

        /// <summary>The coordinate lists: one for a point or line, outer ring then holes for a polygon.</summary>
        public List<List<double[]>> Rings { get; }

        public IDirectPosition Position => this;

        public double X => Rings[0][0][0];

        public double Y => Rings[0][0][1];

        public int Count => Rings[0].Count;

        public int InteriorRingCount => Rings.Count - 1;

        public string Text
        {
            get
            {
                string Coords(List<double[]> ring) => string.Join(", ", ring.Select(c => c[0].ToString("R", CultureInfo.InvariantCulture) + " " + c[1].ToString("R", CultureInfo.InvariantCulture)));
                switch (DerivedType)
                {
                    case Common.GeometryType.GeometryType_Point:
                        return $"POINT ({Coords(Rings[0])})";
                    case Common.GeometryType.GeometryType_LineString:
                        return $"LINESTRING ({Coords(Rings[0])})";
                    default:
                        return "POLYGON (" + string.Join(", ", Rings.Select(r => $"({Coords(r)})")) + ")";
                }
            }
        }

        public byte[] ToFgf()
        {
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write((int)DerivedType);
                // Always written as XY, so any further ordinates in the coordinate arrays are
                // dropped, whereas FDO writes the geometry's own dimensionality.
                writer.Write((int)Dimensionality.XY);
                if (DerivedType == Common.GeometryType.GeometryType_Polygon)
                {
                    writer.Write(Rings.Count);
                }
                foreach (var ring in Rings)
                {
                    if (DerivedType != Common.GeometryType.GeometryType_Point)
                    {
                        writer.Write(ring.Count);
                    }
                    foreach (var c in ring)
                    {
                        writer.Write(c[0]);
                        writer.Write(c[1]);
                    }
                }
                writer.Flush();
                return stream.ToArray();
            }
        }

        public static FdoGeometry FromFgf(byte[] fgf)
        {
            using (var reader = new BinaryReader(new MemoryStream(fgf)))
            {
                var type = (Common.GeometryType)reader.ReadInt32();
                // Only XY points, line strings and polygons are read; FDO's factory also reads FGF
                // with Z or M ordinates and multi-part and curve types, which throw
                // Common.Exception here.
                if (reader.ReadInt32() != (int)Dimensionality.XY)
                {
                    throw new Common.Exception("Only XY geometries are read.");
                }
                double[] Coord() => new[] { reader.ReadDouble(), reader.ReadDouble() };
                List<double[]> Ring() => Enumerable.Range(0, reader.ReadInt32()).Select(i => Coord()).ToList();
                switch (type)
                {
                    case Common.GeometryType.GeometryType_Point:
                        return new FdoGeometry(type, new[] { new[] { Coord() } });
                    case Common.GeometryType.GeometryType_LineString:
                        return new FdoGeometry(type, new[] { Ring() });
                    case Common.GeometryType.GeometryType_Polygon:
                        return new FdoGeometry(type, Enumerable.Range(0, reader.ReadInt32()).Select(i => Ring()).ToList());
                    default:
                        throw new Common.Exception("FGF geometry type not read: " + type);
                }
            }
        }
    }
}
