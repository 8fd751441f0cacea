// Stand-in for the Industry Model's Autodesk.Map.IM.OracleDataImport.MigrationManager (TB2TB): moves the
// features of a source document into a document as a configuration says. The stand-in keeps the
// configurations in the document's table TB_MIGRATION (CONFIG_NAME, SOURCE_CLASS, TARGET_CLASS,
// WHERE_CLAUSE): each row moves the features of the source document's class that the condition
// selects (its {PARAMETER}s bound to their values) into the target class, a new FID each, the
// attributes of the same name copied.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.OracleDataImport.Events;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.OracleDataImport
{
    public class MigrationManager
    {
        private const string ConfigTable = "TB_MIGRATION";

        private readonly TBConnection target;
        private readonly TBConnection source;
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>();
        private IFeatureHandler featureHandler;

        public MigrationManager(Forms.Document document, Data.Provider.Connection sourceConnection)
        {
            target = document.Connection;
            source = (TBConnection)sourceConnection;
        }

        /// <summary>Whether TB2TB can run on the document (its configuration table is there); else why not.</summary>
        public static bool CanBeInstantiated(TBConnection connection, out string errorText)
        {
            errorText = null;
            if (connection.ExistsTable(ConfigTable))
            {
                return true;
            }
            errorText = $"TB2TB is not installed in document '{connection.DocumentName}' (table {ConfigTable} is missing).";
            return false;
        }

        public event EventHandler<DisplayInfoEventArgs> UpdateInfo;

        public event EventHandler<DisplayInfoEventArgs> UpdateList;

        public event EventHandler<ProgressBarInfoEventArgs> UpdateProgressBar;

        public event EventHandler<DisplayInfoEventArgs> Error;

        /// <summary>A folder for the migration's files.</summary>
        public string TempDirectory { get; set; }

        public ConfigItemCollection ConfigItems =>
            new ConfigItemCollection(Rows(null).Select(r => r[0]).Distinct(StringComparer.OrdinalIgnoreCase).Select(n => new ConfigItem(n)));

        /// <summary>Sets the value that replaces the parameter (e.g. "{IMPORT_ID}") in the configuration's conditions.</summary>
        public void SetParameter(string name, string value) => parameters[name] = value;

        /// <summary>The new features go to the handler instead of straight into their tables.</summary>
        public void SetFeatureHandler(IFeatureHandler handler, IEnumerable<FeatureClass> featureClasses) => featureHandler = handler;

        /// <summary>Whether the configuration moves no class.</summary>
        public bool IsConfigEmpty(ConfigItem config) => !Rows(config.Name).Any();

        /// <summary>Runs the configuration; answers true when a progress handler stopped it.</summary>
        public bool Run(ConfigItem config, bool dummy)
        {
            var rows = Rows(config.Name);
            for (var i = 0; i < rows.Count; i++)
            {
                var sourceClass = source.FeatureClasses[rows[i][1]];
                var targetClass = target.FeatureClasses[rows[i][2]];
                if (sourceClass == null || targetClass == null)
                {
                    Error?.Invoke(this, new DisplayInfoEventArgs($"Feature class '{(sourceClass == null ? rows[i][1] : rows[i][2])}' does not exist."));
                    continue;
                }
                UpdateInfo?.Invoke(this, new DisplayInfoEventArgs($"{sourceClass.Name} -> {targetClass.Name}"));
                // The condition's {PARAMETER}s are given to the query as SQL parameters.
                var values = new Dictionary<string, object>();
                var where = string.IsNullOrEmpty(rows[i][3]) ? "1 = 1" : rows[i][3];
                foreach (var parameter in parameters.Where(p => where.Contains(p.Key)))
                {
                    values["@p" + values.Count] = parameter.Value;
                    where = where.Replace(parameter.Key, "@p" + (values.Count - 1));
                }
                var count = 0;
                foreach (var feature in sourceClass.Select(where, values))
                {
                    var moved = targetClass.CreateFeature(feature);
                    if (featureHandler != null)
                    {
                        featureHandler.HandleFeature(moved);
                    }
                    else
                    {
                        targetClass.InsertFeature(ref moved);
                    }
                    count++;
                }
                featureHandler?.FeatureClassFinished(targetClass);
                UpdateList?.Invoke(this, new DisplayInfoEventArgs($"{count} <{targetClass.Name}>"));
                var progress = new ProgressBarInfoEventArgs(i + 1, rows.Count);
                UpdateProgressBar?.Invoke(this, progress);
                if (progress.Cancel)
                {
                    return true;
                }
            }
            featureHandler?.WaitForCompletion();
            return false;
        }

        /// <summary>The configuration rows (name, source, target, condition), of one configuration or of all.</summary>
        private List<string[]> Rows(string configName)
        {
            var rows = new List<string[]>();
            if (!target.ExistsTable(ConfigTable))
            {
                return rows;
            }
            using (var command = new SqliteCommand($"SELECT CONFIG_NAME, SOURCE_CLASS, TARGET_CLASS, WHERE_CLAUSE FROM {ConfigTable} WHERE @name IS NULL OR CONFIG_NAME = @name ORDER BY rowid", target.Database))
            {
                command.Parameters.AddWithValue("@name", (object)configName ?? DBNull.Value);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add(Enumerable.Range(0, 4).Select(c => reader.IsDBNull(c) ? null : Convert.ToString(reader[c])).ToArray());
                    }
                }
            }
            return rows;
        }
    }
}
