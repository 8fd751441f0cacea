// Stand-in for the Industry Model's Autodesk.Map.IM.Data.FeatureClassCollection: the feature classes
// of one document, found by name among the tables of its SQLite database.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public partial class FeatureClassCollection : IEnumerable<FeatureClass>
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

        /// <summary>The feature class stored in the table of that name; a name without a table is an error.</summary>
        public FeatureClass Get(string name) => this[name] ?? throw new FeatureClassNotFoundException(name);

        public bool TryGet(string name, out FeatureClass featureClass)
        {
            featureClass = this[name];
            return featureClass != null;
        }

        /// <summary>The feature class with that class id (TB_DICTIONARY.F_CLASS_ID), or null.</summary>
        public FeatureClass this[long id] => this.FirstOrDefault(c => c.ID == id);

        public int Count => TableNames().Count;

        /// <summary>Whether the document has a feature class of that name.</summary>
        public bool Contains(string name) => this[name] != null;

        /// <summary>The feature class with that class id; an id without a class is an error.</summary>
        public FeatureClass Get(long id) => this[id] ?? throw new FeatureClassNotFoundException(id.ToString());

        public bool TryGet(long id, out FeatureClass featureClass)
        {
            featureClass = this[id];
            return featureClass != null;
        }

        /// <summary>The features with those FIDs, each from the class that holds it; FIDs not found are left out.</summary>
        public FeatureList GetFeatures(IEnumerable<long> fids, bool includeBlobAttributes) =>
            new FeatureList(fids.Select(fid => GetFeatureClassWithFID(fid)?.GetFeature(fid)).Where(f => f != null).ToList());

        /// <summary>The features with those FIDs; the stand-in reads their attribute values always.</summary>
        public FeatureList GetFeatures(IEnumerable<long> fids, bool includeBlobAttributes = false, bool loadAttributeValues = true) => GetFeatures(fids, includeBlobAttributes);

        /// <summary>The classes of the document: its tables and views that have an FID column, by name.</summary>
        public IEnumerator<FeatureClass> GetEnumerator() => TableNames().Select(n => this[n]).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private List<string> TableNames()
        {
            var names = new List<string>();
            using (var command = new SqliteCommand("SELECT m.name FROM sqlite_master m, pragma_table_info(m.name) c WHERE m.type IN ('table', 'view') AND c.name = 'FID' COLLATE NOCASE ORDER BY m.name", connection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    names.Add(reader.GetString(0));
                }
            }
            return names;
        }

        /// <summary>Removes the class: its TB_DICTIONARY row, and its table (a view stays).</summary>
        public void Remove(FeatureClass featureClass)
        {
            if (connection.ExistsTable("TB_DICTIONARY"))
            {
                using (var command = new SqliteCommand("DELETE FROM TB_DICTIONARY WHERE UPPER(F_CLASS_NAME) = UPPER(@name)", connection.Database))
                {
                    command.Parameters.AddWithValue("@name", featureClass.Name);
                    command.ExecuteNonQuery();
                }
            }
            if (featureClass.IsTable)
            {
                using (var command = new SqliteCommand($"DROP TABLE {FeatureClass.Quote(featureClass.Name)}", connection.Database))
                {
                    command.ExecuteNonQuery();
                }
            }
            Clear();
        }

        /// <summary>Forgets the classes read so far, so that changed tables are read again.</summary>
        internal void Clear() => classes.Clear();

        /// <summary>The FIDs by the class of their feature; FIDs of no feature are left out.</summary>
        public IDictionary<FeatureClass, ICollection<long>> GetFeatureClassesWithFIDs(IEnumerable<long> fids)
        {
            var result = new Dictionary<FeatureClass, ICollection<long>>();
            foreach (var fid in fids)
            {
                var featureClass = GetFeatureClassWithFID(fid);
                if (featureClass == null)
                {
                    continue;
                }
                if (!result.TryGetValue(featureClass, out var classFids))
                {
                    result[featureClass] = classFids = new List<long>();
                }
                classFids.Add(fid);
            }
            return result;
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
