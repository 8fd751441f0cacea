// Stand-in for the Industry Model's Autodesk.Map.IM.Data.TBConnection: one document's data. Its
// feature classes are tables of an in-process SQLite database (a file, or memory when none is
// given).
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public class TBConnection : Provider.Connection, IDisposable
    {
        public TBConnection(string sqliteFile)
        {
            DataSource = string.IsNullOrEmpty(sqliteFile) ? ":memory:" : sqliteFile;
            DocumentName = string.IsNullOrEmpty(sqliteFile) ? "Document" : System.IO.Path.GetFileNameWithoutExtension(sqliteFile);
            Identifier = new Provider.ConnectionIdentifier.SQLite { FileName = sqliteFile };
            Database = new SqliteConnection("Data Source=" + DataSource);
            Database.Open();
            TBSysConnection = Sys.SysConnection.SignedIn(Environment.UserName);
        }

        /// <summary>A connection to the document database the identifier names; it opens with <see cref="Provider.Connection.Open"/>.</summary>
        public TBConnection(Provider.ConnectionIdentifier identifier, Sys.SysConnection sysConnection)
            : base(identifier)
        {
            TBSysConnection = sysConnection;
            DataSource = (identifier as Provider.ConnectionIdentifier.SQLite)?.FileName ?? ":memory:";
            DocumentName = System.IO.Path.GetFileNameWithoutExtension(DataSource);
        }

        /// <summary>The connection to the system database the document belongs to.</summary>
        public Sys.SysConnection TBSysConnection { get; }

        /// <summary>The location definitions of the document.</summary>
        public System.Collections.Generic.List<Doc.LocationDef> LocationDefs { get; } = new System.Collections.Generic.List<Doc.LocationDef>();

        /// <summary>The SQLite file, or ":memory:".</summary>
        public string DataSource { get; }

        public string DocumentName { get; set; }

        private FeatureClassCollection featureClasses;

        /// <summary>The feature classes: the tables of <see cref="Database"/>.</summary>
        public FeatureClassCollection FeatureClasses => featureClasses ?? (featureClasses = new FeatureClassCollection(this));

        private RelationCollection relations;

        /// <summary>The relations between the feature classes.</summary>
        public RelationCollection Relations => relations ?? (relations = new RelationCollection(this));

        /// <summary>The reference rows of the feature classes and the selected ones.</summary>
        public Reference.ReferenceRowCollection ReferenceRows { get; } = new Reference.ReferenceRowCollection();

        /// <summary>The orientation new labels take unless the user gives one, in the orientation unit.</summary>
        public double DefaultOrientation { get; set; }

        /// <summary>The units the document gives its quantities in.</summary>
        private readonly System.Collections.Generic.Dictionary<UnitSupport.MeasuringUnitType, UnitSupport.MeasuringUnit> units =
            new System.Collections.Generic.Dictionary<UnitSupport.MeasuringUnitType, UnitSupport.MeasuringUnit> { [UnitSupport.MeasuringUnitType.Orientation] = UnitSupport.MeasuringUnit.Degree };

        public UnitSupport.MeasuringUnit GetUnit(UnitSupport.MeasuringUnitType type) => units[type];

        /// <summary>An SQL command on the document's database.</summary>
        public Provider.Command CreateCommand() => new Provider.Command(Database);

        /// <summary>Whether the database has a table or view of that name.</summary>
        public bool ExistsTable(string tableName)
        {
            using (var command = new SqliteCommand("SELECT COUNT(*) FROM sqlite_master WHERE type IN ('table', 'view') AND name = @name COLLATE NOCASE", Database))
            {
                command.Parameters.AddWithValue("@name", tableName ?? string.Empty);
                return Convert.ToInt64(command.ExecuteScalar()) > 0;
            }
        }

        public string ConnectionString => Database.ConnectionString;

        /// <summary>Reads the data model again: feature classes read before are read anew.</summary>
        public void LoadMetaTables(bool loadAll) => FeatureClasses.Clear();

        private RuleBaseCollection ruleBases;

        /// <summary>The feature rules attached to the feature classes.</summary>
        public RuleBaseCollection RuleBases => ruleBases ?? (ruleBases = new RuleBaseCollection(this));

        private TbSettingCollection tbSettings;

        /// <summary>The rows of the settings table.</summary>
        public TbSettingCollection TbSettings => tbSettings ?? (tbSettings = new TbSettingCollection(this));

        public TopicCollection Topics => new TopicCollection(this);

        public DomainCollection Domains => new DomainCollection(this);

        public LabelDefCollection LabelDefs => new LabelDefCollection(this);

        public Doc.Topologies.TopologyList Topologies { get; } = new Doc.Topologies.TopologyList();

        public Doc.IntersectionList Intersections { get; } = new Doc.IntersectionList();

        /// <summary>Values callers keep on the connection.</summary>
        public UserTagCollection UserTags { get; } = new UserTagCollection();

        private Explorer.TreeExplorer treeExplorer;

        /// <summary>The tree explorer profiles of the document.</summary>
        public Explorer.TreeExplorer TreeExplorer => treeExplorer ?? (treeExplorer = new Explorer.TreeExplorer(this, TBSysConnection?.SelectedUser));

        /// <summary>Raised when the user selects another job.</summary>
        public event Events.JobEventHandler JobSelected;

        private Jobs3.JobList jobs;

        /// <summary>The document's jobs.</summary>
        public Jobs3.JobList Jobs => jobs ?? (jobs = new Jobs3.JobList(this));

        /// <summary>The data models (modules) installed in the document.</summary>
        public DataModelCodeCollection DataModelCodes => new DataModelCodeCollection(this);

        /// <summary>The installed version of each data model.</summary>
        public DataModelCodeCollection Versions => DataModelCodes;

        /// <summary>The spatial tolerance of the document (1 mm).</summary>
        public double DefaultSpatialTolerance { get; set; } = 0.001;

        /// <summary>Whether the document works with jobs (it has the job table).</summary>
        public bool IsJobEnabled => ExistsTable("TB_JOB");

        public bool IsOpen => Database != null;

        /// <summary>The label classes of the document.</summary>
        public Doc.LabelClasses Labels => new Doc.LabelClasses();

        /// <summary>
        /// Splits "COLUMN in (...)" conditions over the values into parameterized chunks (1000 values
        /// each, as Oracle allows), each with its parameters.
        /// </summary>
        public IEnumerable<KeyValuePair<string, IList<Provider.DataParameter>>> BuildMultipleInConditionsEnumerable(Provider.DbDataType type, IEnumerable<long> values, string tableAlias, string column)
        {
            var all = values.ToList();
            for (int start = 0; start < all.Count; start += 1000)
            {
                var chunk = all.Skip(start).Take(1000).ToList();
                var parameters = chunk.Select((v, i) => new Provider.DataParameter($"in{start + i}", type, v, System.Data.ParameterDirection.Input)).ToList();
                yield return new KeyValuePair<string, IList<Provider.DataParameter>>(
                    $"{tableAlias}.{column} in ({string.Join(", ", parameters.Select(p => ":" + p.Name))})", parameters);
            }
        }

        public void Dispose() => Database?.Dispose();
    }
}
