// Stand-in for the Industry Model's topologies of a document (TBConnection.Topologies), kept in
// memory; read from the document's table TB_TOPOLOGY (ID, NAME, TYPE 'AREA' or 'LOGICAL', F_CLASSES:
// the comma-separated feature classes, for an area topology centroid, centroid mapping, edge, line and its surfaces (TSUR)).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data.Doc.Topologies
{
    public class TopologyList : List<Topology>
    {
        private TBConnection connection;

        public TopologyList()
        {
        }

        /// <summary>The topologies of the document (its TB_TOPOLOGY table).</summary>
        public TopologyList(TBConnection connection)
        {
            this.connection = connection;
            AddRange(Read(connection));
        }

        /// <summary>The topology of that name, or null.</summary>
        internal static TopologyList Read(TBConnection connection)
        {
            var list = new TopologyList { connection = connection };
            if (connection.Database == null || !connection.ExistsTable("TB_TOPOLOGY"))
            {
                return list;
            }
            using (var command = new Mono.Data.Sqlite.SqliteCommand("SELECT ID, NAME, TYPE, F_CLASSES FROM TB_TOPOLOGY ORDER BY ID", connection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var classes = (reader.IsDBNull(3) ? string.Empty : reader.GetString(3)).Split(',')
                        .Select(n => n.Trim()).Where(n => n.Length > 0).Select(n => connection.FeatureClasses[n] ?? new FeatureClass(connection, n)).ToArray();
                    var id = reader.GetInt64(0);
                    var name = reader.GetString(1);
                    var type = reader.IsDBNull(2) ? string.Empty : reader.GetString(2);
                    // An area topology's classes: centroid, centroid mapping, edge, line, then its surface and island classes where named.
                    list.Add(type == "AREA" ? new AreaTopology(id, name, classes.ElementAtOrDefault(0), classes.ElementAtOrDefault(1), classes.ElementAtOrDefault(2), classes.ElementAtOrDefault(3))
                        { PolygonClass = classes.ElementAtOrDefault(4), IslandClass = classes.ElementAtOrDefault(5) }
                        : type == "LOGICAL" ? new LogicalTopology(id, name, classes) : new Topology(id, name));
                }
            }
            return list;
        }

        /// <summary>The topology of that name; one with the ID 0 when there is none.</summary>
        public Topology Get(string name) => this[name] ?? new Topology(0, name);

        /// <summary>Writes the topology's caption (TB_TOPOLOGY.CAPTION, added when missing).</summary>
        public void Update(Topology topology)
        {
            var database = connection.Database;
            using (var command = new Mono.Data.Sqlite.SqliteCommand("SELECT count(*) FROM pragma_table_info('TB_TOPOLOGY') WHERE name = 'CAPTION'", database))
            {
                if (Convert.ToInt64(command.ExecuteScalar()) == 0)
                {
                    new Mono.Data.Sqlite.SqliteCommand("ALTER TABLE TB_TOPOLOGY ADD COLUMN CAPTION TEXT", database).ExecuteNonQuery();
                }
            }
            using (var command = new Mono.Data.Sqlite.SqliteCommand("UPDATE TB_TOPOLOGY SET CAPTION = @caption WHERE ID = @id", database))
            {
                command.Parameters.AddWithValue("@caption", topology.Caption);
                command.Parameters.AddWithValue("@id", topology.ID);
                command.ExecuteNonQuery();
            }
        }

        public Topology this[string name] => this.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
    }
}
