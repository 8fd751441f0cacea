// Stand-in for the Industry Model Schematics' SchemaPlan: a schematic plan of a document (its layout,
// the logical topology it shows and the classes it draws into), a row of TB_SCHEMA_PLAN.
using Autodesk.Map.IM.Data;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Schematics.Core.BusinessObjects
{
    public class SchemaPlan
    {
        internal TBConnection Connection { get; set; }

        public long ID { get; internal set; }

        public string Name { get; set; }

        public SchemaTypes SchemaType { get; set; }

        public Data.Doc.Topologies.LogicalTopology Topology { get; set; }

        public FeatureClass LineFeatures { get; set; }

        public FeatureClass PointFeatures { get; set; }

        /// <summary>Stores the plan: a new row, or its row changed.</summary>
        public void Save()
        {
            using (var create = new SqliteCommand(SchemaPlanList<SchemaPlan>.CreateTable, Connection.Database))
            {
                create.ExecuteNonQuery();
            }
            var sql = ID == 0
                ? "INSERT INTO TB_SCHEMA_PLAN (NAME, SCHEMA_TYPE, TOPOLOGY, LINE_FEATURES, POINT_FEATURES) VALUES (@name, @type, @topology, @lines, @points)"
                : "UPDATE TB_SCHEMA_PLAN SET NAME = @name, SCHEMA_TYPE = @type, TOPOLOGY = @topology, LINE_FEATURES = @lines, POINT_FEATURES = @points WHERE ID = @id";
            using (var command = new SqliteCommand(sql, Connection.Database))
            {
                command.Parameters.AddWithValue("@id", ID);
                command.Parameters.AddWithValue("@name", Name);
                command.Parameters.AddWithValue("@type", SchemaType.ToString());
                command.Parameters.AddWithValue("@topology", (object)Topology?.Name ?? System.DBNull.Value);
                command.Parameters.AddWithValue("@lines", (object)LineFeatures?.Name ?? System.DBNull.Value);
                command.Parameters.AddWithValue("@points", (object)PointFeatures?.Name ?? System.DBNull.Value);
                command.ExecuteNonQuery();
            }
            if (ID == 0)
            {
                using (var command = new SqliteCommand("SELECT last_insert_rowid()", Connection.Database))
                {
                    ID = (long)command.ExecuteScalar();
                }
            }
        }
    }
}
