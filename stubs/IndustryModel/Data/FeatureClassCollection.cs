// Stand-in for the Industry Model's Autodesk.Map.IM.Data.FeatureClassCollection: the feature classes
// of one document, found by name among the tables of its SQLite database.
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public class FeatureClassCollection
    {
        private readonly TBConnection connection;
        private readonly Dictionary<string, FeatureClass> classes = new Dictionary<string, FeatureClass>(StringComparer.OrdinalIgnoreCase);

        public FeatureClassCollection(TBConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>The feature class stored in the table of that name, or null when there is none.</summary>
        public FeatureClass this[string name]
        {
            get
            {
                if (string.IsNullOrEmpty(name))
                {
                    return null;
                }
                if (!classes.TryGetValue(name, out var featureClass))
                {
                    using (var command = new SqliteCommand("SELECT name FROM sqlite_master WHERE type IN ('table', 'view') AND name = @name COLLATE NOCASE", connection.Database))
                    {
                        command.Parameters.AddWithValue("@name", name);
                        var tableName = command.ExecuteScalar() as string;
                        if (tableName == null)
                        {
                            return null;
                        }
                        featureClass = new FeatureClass(connection, tableName);
                        classes[name] = featureClass;
                    }
                }
                return featureClass;
            }
        }

        /// <summary>The class of the feature with that FID (FIDs are unique in a document), or null.</summary>
        public FeatureClass GetFeatureClassWithFID(long fid)
        {
            var tables = new List<string>();
            using (var command = new SqliteCommand("SELECT m.name FROM sqlite_master m, pragma_table_info(m.name) c WHERE m.type = 'table' AND c.name = 'FID' COLLATE NOCASE ORDER BY m.name", connection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    tables.Add(reader.GetString(0));
                }
            }
            foreach (var table in tables)
            {
                using (var command = new SqliteCommand($"SELECT COUNT(*) FROM {FeatureClass.Quote(table)} WHERE FID = @fid", connection.Database))
                {
                    command.Parameters.AddWithValue("@fid", fid);
                    if (Convert.ToInt64(command.ExecuteScalar()) > 0)
                    {
                        return this[table];
                    }
                }
            }
            return null;
        }
    }
}
