// Stand-in for the Industry Model's feature class: its spatial extent (from the features' geometries)
// and its Oracle Spatial coordinate system (the document's CS_SRS row of the class's SRID, as
// MDSYS.CS_SRS holds them; name and WKT empty when the document has none).
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public partial class FeatureClass
    {
        public double MinX => Extent()[0];

        public double MinY => Extent()[1];

        public double MaxX => Extent()[2];

        public double MaxY => Extent()[3];

        public CoordinateSystem SDOCoordinateSystem
        {
            get
            {
                var system = CoordinateSystem ?? new CoordinateSystem(0);
                using (var command = new SqliteCommand("SELECT CS_NAME, WKTEXT FROM CS_SRS WHERE SRID = @srid AND EXISTS (SELECT 1 FROM sqlite_master WHERE name = 'CS_SRS')", Connection.Database))
                {
                    command.Parameters.AddWithValue("@srid", system.Id);
                    try
                    {
                        using (var reader = command.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                system.Name = reader.GetValue(0) as string ?? string.Empty;
                                system.Wkt = reader.GetValue(1) as string ?? string.Empty;
                            }
                        }
                    }
                    catch (SqliteException)
                    {
                        // no CS_SRS table in the document
                    }
                }
                return system;
            }
        }

        private double[] Extent()
        {
            var points = new List<Graphic.Point>();
            foreach (Feature feature in GetFeatures())
            {
                switch (feature.Geometry)
                {
                    case Graphic.Point point:
                        points.Add(point);
                        break;
                    case Graphic.LineString line:
                        points.AddRange(line.Points);
                        break;
                    case Graphic.MultiPolygon polygons:
                        points.AddRange(polygons.SelectMany(p => p.Points));
                        break;
                    case Graphic.MultiLineString lines:
                        points.AddRange(lines.SelectMany(l => l.Points));
                        break;
                }
            }
            return points.Count == 0 ? new double[4] : new[] { points.Min(p => p.X), points.Min(p => p.Y), points.Max(p => p.X), points.Max(p => p.Y) };
        }
    }
}
