// Stand-in for the Industry Model Schematics' SchemaPlanList: the schematic plans of a document, rows
// of its TB_SCHEMA_PLAN table (created when first needed), by name.
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Schematics.Core.BusinessObjects;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Schematics.Core
{
    public class SchemaPlanList<T> where T : SchemaPlan, new()
    {
        internal const string CreateTable = "CREATE TABLE IF NOT EXISTS TB_SCHEMA_PLAN (ID INTEGER PRIMARY KEY, NAME TEXT UNIQUE, SCHEMA_TYPE TEXT, TOPOLOGY TEXT, LINE_FEATURES TEXT, POINT_FEATURES TEXT)";

        private readonly TBConnection connection;

        public SchemaPlanList(TBConnection connection)
        {
            this.connection = connection;
        }

        public bool Contains(string name) => this[name] != null;

        /// <summary>The plan of that name, or null.</summary>
        public T this[string name]
        {
            get
            {
                if (!connection.ExistsTable("TB_SCHEMA_PLAN"))
                {
                    return null;
                }
                using (var command = new SqliteCommand("SELECT ID, SCHEMA_TYPE, TOPOLOGY, LINE_FEATURES, POINT_FEATURES FROM TB_SCHEMA_PLAN WHERE NAME = @name", connection.Database))
                {
                    command.Parameters.AddWithValue("@name", name);
                    using (var reader = command.ExecuteReader())
                    {
                        if (!reader.Read())
                        {
                            return null;
                        }
                        var plan = CreateSchemaPlan();
                        plan.ID = reader.GetInt64(0);
                        plan.Name = name;
                        plan.SchemaType = (SchemaTypes)System.Enum.Parse(typeof(SchemaTypes), reader.GetString(1));
                        plan.Topology = reader.IsDBNull(2) ? null : connection.Topologies[reader.GetString(2)] as Data.Doc.Topologies.LogicalTopology;
                        plan.LineFeatures = reader.IsDBNull(3) ? null : connection.FeatureClasses[reader.GetString(3)];
                        plan.PointFeatures = reader.IsDBNull(4) ? null : connection.FeatureClasses[reader.GetString(4)];
                        return plan;
                    }
                }
            }
        }

        /// <summary>A new plan of the document, stored by its Save.</summary>
        public T CreateSchemaPlan() => new T { Connection = connection };
    }
}
