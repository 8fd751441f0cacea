// Stand-in for the shape file provider's writer: one set .shp/.shx/.dbf/.cpg per class (ESRI shape
// file layout; points, polylines or polygons after the class's first geometry; dBASE III attributes
// with names cut to 10 characters, strings to 255 characters (one length byte), UTF-8).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using OSGeo.FDO.Geometry;
using OSGeo.FDO.Schema;

namespace OSGeo.FDO.Connections
{
    internal static class ShapeFileWriter
    {
        public static void Write(string folder, Schema.FeatureClass featureClass, List<Dictionary<string, object>> rows)
        {
            var geometryName = featureClass.Properties.OfType<GeometricPropertyDefinition>().FirstOrDefault()?.Name;
            var geometries = rows.Select(r => geometryName != null && r.TryGetValue(geometryName, out var g) && g is byte[] fgf ? FdoGeometry.FromFgf(fgf) : null).ToList();
            var first = geometries.FirstOrDefault(g => g != null);
            // The shape type comes from the class's first non-null geometry, and only the 2-D
            // types are written: point (1), polyline (3) or polygon (5). Z and M values are never
            // written. The FDO shape provider differs: it writes the Z and M shape types for a
            // class whose geometry has elevation or measure.
            var shapeType = first == null ? 0 : first.DerivedType == Common.GeometryType.GeometryType_Point ? 1 : first.DerivedType == Common.GeometryType.GeometryType_LineString ? 3 : 5;
            var records = geometries.Select(g => Record(shapeType, g)).ToList();
            var basePath = Path.Combine(folder, featureClass.Name);

            var all = geometries.Where(g => g != null).SelectMany(g => g.Rings.SelectMany(r => r)).ToList();
            var box = all.Count == 0 ? new double[4] : new[] { all.Min(c => c[0]), all.Min(c => c[1]), all.Max(c => c[0]), all.Max(c => c[1]) };
            using (var shp = new BinaryWriter(File.Create(basePath + ".shp")))
            using (var shx = new BinaryWriter(File.Create(basePath + ".shx")))
            {
                Header(shp, 100 + records.Sum(r => 8 + r.Length), shapeType, box);
                Header(shx, 100 + 8 * records.Count, shapeType, box);
                var offset = 100;
                for (var i = 0; i < records.Count; i++)
                {
                    BigEndian(shx, offset / 2);
                    BigEndian(shx, records[i].Length / 2);
                    BigEndian(shp, i + 1);
                    BigEndian(shp, records[i].Length / 2);
                    shp.Write(records[i]);
                    offset += 8 + records[i].Length;
                }
            }
            WriteDbf(basePath + ".dbf", featureClass.Properties.OfType<DataPropertyDefinition>().ToList(), rows);
            File.WriteAllText(basePath + ".cpg", "UTF-8");
        }

        private static void BigEndian(BinaryWriter writer, int value)
        {
            var bytes = BitConverter.GetBytes(value);
            Array.Reverse(bytes);
            writer.Write(bytes);
        }

        private static void Header(BinaryWriter writer, int length, int shapeType, double[] box)
        {
            BigEndian(writer, 9994);
            for (var i = 0; i < 5; i++)
            {
                BigEndian(writer, 0);
            }
            BigEndian(writer, length / 2);
            writer.Write(1000);
            writer.Write(shapeType);
            foreach (var value in box.Concat(new double[4]))
            {
                writer.Write(value);
            }
        }

        private static byte[] Record(int shapeType, FdoGeometry geometry)
        {
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                if (geometry == null)
                {
                    writer.Write(0);
                }
                else if (shapeType == 1)
                {
                    writer.Write(1);
                    writer.Write(geometry.X);
                    writer.Write(geometry.Y);
                }
                else
                {
                    var points = geometry.Rings.SelectMany(r => r).ToList();
                    writer.Write(shapeType);
                    foreach (var value in new[] { points.Min(c => c[0]), points.Min(c => c[1]), points.Max(c => c[0]), points.Max(c => c[1]) })
                    {
                        writer.Write(value);
                    }
                    writer.Write(geometry.Rings.Count);
                    writer.Write(points.Count);
                    var start = 0;
                    foreach (var ring in geometry.Rings)
                    {
                        writer.Write(start);
                        start += ring.Count;
                    }
                    foreach (var c in points)
                    {
                        writer.Write(c[0]);
                        writer.Write(c[1]);
                    }
                }
                writer.Flush();
                return stream.ToArray();
            }
        }

        private static void WriteDbf(string path, List<DataPropertyDefinition> fields, List<Dictionary<string, object>> rows)
        {
            var specs = fields.Select(f => Spec(f)).ToList();
            var recordLength = 1 + specs.Sum(s => s.Length);
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                var today = DateTime.Today;
                writer.Write((byte)3);
                writer.Write((byte)(today.Year - 1900));
                writer.Write((byte)today.Month);
                writer.Write((byte)today.Day);
                writer.Write(rows.Count);
                writer.Write((short)(32 + 32 * specs.Count + 1));
                writer.Write((short)recordLength);
                writer.Write(new byte[20]);
                foreach (var spec in specs)
                {
                    var name = Encoding.ASCII.GetBytes(spec.Name.Length > 10 ? spec.Name.Substring(0, 10) : spec.Name);
                    writer.Write(name);
                    writer.Write(new byte[11 - name.Length]);
                    writer.Write((byte)spec.Type);
                    writer.Write(new byte[4]);
                    writer.Write((byte)spec.Length);
                    writer.Write((byte)spec.Decimals);
                    writer.Write(new byte[14]);
                }
                writer.Write((byte)0x0D);
                foreach (var row in rows)
                {
                    writer.Write((byte)' ');
                    foreach (var spec in specs)
                    {
                        row.TryGetValue(spec.Name, out var value);
                        writer.Write(Field(spec, value));
                    }
                }
                writer.Write((byte)0x1A);
            }
        }

        private static (string Name, char Type, int Length, int Decimals) Spec(DataPropertyDefinition field)
        {
            switch (field.DataType)
            {
                case DataType.DataType_Int16:
                case DataType.DataType_Int32:
                case DataType.DataType_Int64:
                case DataType.DataType_Byte:
                    return (field.Name, 'N', 19, 0);
                case DataType.DataType_Decimal:
                case DataType.DataType_Double:
                case DataType.DataType_Single:
                    return (field.Name, 'N', 19, 8);
                case DataType.DataType_Boolean:
                    return (field.Name, 'L', 1, 0);
                case DataType.DataType_DateTime:
                    return (field.Name, 'D', 8, 0);
                default:
                    return (field.Name, 'C', Math.Min(Math.Max(field.Length, 1), 255), 0);
            }
        }

        private static byte[] Field((string Name, char Type, int Length, int Decimals) spec, object value)
        {
            string text;
            switch (spec.Type)
            {
                case 'N':
                    text = value == null ? string.Empty : Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString("F" + spec.Decimals, CultureInfo.InvariantCulture).PadLeft(spec.Length);
                    break;
                case 'L':
                    text = value == null ? "?" : Convert.ToBoolean(value, CultureInfo.InvariantCulture) ? "T" : "F";
                    break;
                case 'D':
                    text = value == null ? string.Empty : Convert.ToDateTime(value, CultureInfo.InvariantCulture).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                    break;
                default:
                    text = Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
                    break;
            }
            var bytes = Encoding.UTF8.GetBytes(text);
            var field = Enumerable.Repeat((byte)' ', spec.Length).ToArray();
            Array.Copy(bytes, field, Math.Min(bytes.Length, spec.Length));
            return field;
        }
    }
}
