// Stand-in for the Industry Model's upkeep of an area topology: when a line or a centroid of an area topology with
// a surface class (TSUR), a centroid mapping (FID_CENTROID, FID_TSUR) and an edge table (FID_EDGE, EAREA, SAREA) is
// written or deleted, its surfaces are formed again from its lines, noded where they cross (NetTopologySuite's
// polygonizer): a surface that stays keeps its FID, a split one gives way to its parts, two
// whose shared line went give way to one; the centroid mapping and the edges follow.
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;
using NetTopologySuite.IO;
using NetTopologySuite.Operation.Polygonize;
using NetTopologySuite.Operation.Union;

namespace Autodesk.Map.IM.Data.Doc.Topologies
{
    internal static class AreaTopologySurfaces
    {
        /// <summary>Forms again the surfaces of each area topology whose line or centroid class is this one.</summary>
        internal static void Update(FeatureClass changed)
        {
            var connection = changed.Connection;
            if (connection?.Database == null || !connection.ExistsTable("TB_TOPOLOGY"))
            {
                return;
            }
            foreach (var topology in TopologyList.Read(connection).OfType<AreaTopology>().Where(t => Named(t.LineClass, changed.Name) || Named(t.CentroidClass, changed.Name)))
            {
                if (topology.PolygonClass != null && HasColumns(connection, topology.PolygonClass, "GEOM")
                    && HasColumns(connection, topology.CentroidMappingClass, "FID_CENTROID", "FID_TSUR") && HasColumns(connection, topology.EdgeClass, "FID_EDGE", "EAREA", "SAREA"))
                {
                    Update(connection, topology);
                }
            }
        }

        private static void Update(TBConnection connection, AreaTopology topology)
        {
            var reader = new WKTReader();
            var lines = Rows(connection, topology.LineClass.Name, reader);
            if (lines == null)
            {
                return;
            }
            // The lines noded where they cross form the surfaces.
            var noded = UnaryUnionOp.Union(lines.Values.ToList());
            var polygonizer = new Polygonizer();
            if (noded != null)
            {
                polygonizer.Add(noded);
            }
            var polygons = polygonizer.GetPolygons().ToList();
            var surfaces = new Dictionary<long, NtsGeometry>();
            var existing = Rows(connection, topology.PolygonClass.Name, reader) ?? new Dictionary<long, NtsGeometry>();
            foreach (var polygon in polygons)
            {
                var kept = existing.FirstOrDefault(s => !surfaces.ContainsKey(s.Key) && s.Value.EqualsTopologically(polygon));
                var fid = kept.Value != null ? kept.Key : Insert(connection, $"INSERT INTO {FeatureClass.Quote(topology.PolygonClass.Name)} (GEOM) VALUES (@geom)", ("@geom", polygon.AsText()));
                surfaces[fid] = polygon;
            }
            foreach (var gone in existing.Keys.Where(fid => !surfaces.ContainsKey(fid)))
            {
                Execute(connection, $"DELETE FROM {FeatureClass.Quote(topology.PolygonClass.Name)} WHERE FID = @fid", ("@fid", gone));
            }

            Execute(connection, $"DELETE FROM {FeatureClass.Quote(topology.CentroidMappingClass.Name)}");
            foreach (var centroid in Rows(connection, topology.CentroidClass.Name, reader) ?? new Dictionary<long, NtsGeometry>())
            {
                var surface = surfaces.FirstOrDefault(s => s.Value.Covers(centroid.Value));
                if (surface.Value != null)
                {
                    Execute(connection, $"INSERT INTO {FeatureClass.Quote(topology.CentroidMappingClass.Name)} (FID_CENTROID, FID_TSUR) VALUES (@centroid, @surface)", ("@centroid", centroid.Key), ("@surface", surface.Key));
                }
            }

            // An edge names its line and the surfaces on either side of it (0 for none).
            Execute(connection, $"DELETE FROM {FeatureClass.Quote(topology.EdgeClass.Name)}");
            foreach (var line in lines)
            {
                var sides = surfaces.Where(s => s.Value.Boundary.Covers(line.Value)).Select(s => s.Key).ToList();
                Execute(connection, $"INSERT INTO {FeatureClass.Quote(topology.EdgeClass.Name)} (FID_EDGE, EAREA, SAREA) VALUES (@line, @e, @s)",
                    ("@line", line.Key), ("@e", sides.ElementAtOrDefault(0)), ("@s", sides.ElementAtOrDefault(1)));
            }
        }

        private static bool Named(FeatureClass featureClass, string name) => string.Equals(featureClass?.Name, name, StringComparison.OrdinalIgnoreCase);

        private static bool HasColumns(TBConnection connection, FeatureClass featureClass, params string[] columns) =>
            featureClass != null && connection.ExistsTable(featureClass.Name) && columns.All(Columns(connection, featureClass.Name).Contains);

        private static List<string> Columns(TBConnection connection, string table)
        {
            var columns = new List<string>();
            using (var command = new SqliteCommand($"PRAGMA table_info({FeatureClass.Quote(table)})", connection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    columns.Add(reader.GetString(1).ToUpperInvariant());
                }
            }
            return columns;
        }

        /// <summary>The geometries (WKT) of the table's rows by FID; null when one cannot be read (a curve: the topology is then left as it is).</summary>
        private static Dictionary<long, NtsGeometry> Rows(TBConnection connection, string table, WKTReader reader)
        {
            var rows = new Dictionary<long, NtsGeometry>();
            using (var command = new SqliteCommand($"SELECT FID, CAST(GEOM AS TEXT) FROM {FeatureClass.Quote(table)} WHERE GEOM IS NOT NULL AND GEOM <> ''", connection.Database))
            using (var result = command.ExecuteReader())
            {
                while (result.Read())
                {
                    try
                    {
                        rows[Convert.ToInt64(result.GetValue(0))] = reader.Read(Convert.ToString(result.GetValue(1)));
                    }
                    catch (ParseException)
                    {
                        return null;
                    }
                }
            }
            return rows;
        }

        private static void Execute(TBConnection connection, string sql, params (string Name, object Value)[] parameters)
        {
            using (var command = new SqliteCommand(sql, connection.Database))
            {
                foreach (var (name, value) in parameters)
                {
                    command.Parameters.AddWithValue(name, value);
                }
                command.ExecuteNonQuery();
            }
        }

        private static long Insert(TBConnection connection, string sql, params (string Name, object Value)[] parameters)
        {
            Execute(connection, sql, parameters);
            using (var command = new SqliteCommand("SELECT last_insert_rowid()", connection.Database))
            {
                return Convert.ToInt64(command.ExecuteScalar());
            }
        }
    }
}
