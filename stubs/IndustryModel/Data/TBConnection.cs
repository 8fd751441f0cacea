// Stand-in for the Industry Model's Autodesk.Map.IM.Data.TBConnection: one document's data. Its
// feature classes are tables of an in-process SQLite database (a file, or memory when none is
// given).
using System;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public partial class TBConnection : Provider.Connection, IDisposable
    {
        public TBConnection(string sqliteFile)
        {
            DataSource = string.IsNullOrEmpty(sqliteFile) ? ":memory:" : sqliteFile;
            DocumentName = string.IsNullOrEmpty(sqliteFile) ? "Document" : System.IO.Path.GetFileNameWithoutExtension(sqliteFile);
            Identifier = new Provider.ConnectionIdentifier.SQLite { FileName = sqliteFile };
            Database = new SqliteConnection("Data Source=" + DataSource);
            Database.Open();
            TBSysConnection = Sys.SysConnection.SignedIn(Environment.UserName, Database);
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
        public Doc.LocationDefCollection LocationDefs { get; } = new Doc.LocationDefCollection();

        /// <summary>The SQLite file, or ":memory:".</summary>
        public string DataSource { get; }

        public string DocumentName { get; set; }

        private FeatureClasses featureClasses;

        /// <summary>The feature classes: the tables of <see cref="Database"/>.</summary>
        public FeatureClasses FeatureClasses => featureClasses ?? (featureClasses = new FeatureClasses(this));

        /// <summary>The spatial reference id the document keeps its geometries in (0: none given).</summary>
        public long Srid { get; set; }

        /// <summary>The dimension of the document's geometries: the stand-in's documents are 2D.</summary>
        public int DefaultDimension => 2;

        private Providers.UFID ufid;

        /// <summary>The register of the document's unique feature ids.</summary>
        public Providers.UFID UFID => ufid ?? (ufid = new Providers.UFID(this));

        /// <summary>
        /// Sets the FID sequence behind the highest FID in use. The stand-in hands out each new FID
        /// after the highest one of the document's tables, so the sequence already follows the rows.
        /// </summary>
        public void ResetFIDSequence()
        {
        }

        private long lastFid;

        /// <summary>
        /// The next FID of the document's one sequence: past the highest FID of every table that has
        /// an FID column, and past the last one handed out (its feature may not be written yet).
        /// </summary>
        internal long NextFid()
        {
            var tables = new System.Collections.Generic.List<string>();
            using (var command = new SqliteCommand("SELECT m.name FROM sqlite_master m, pragma_table_info(m.name) c WHERE m.type = 'table' AND c.name = 'FID' COLLATE NOCASE", Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    tables.Add(reader.GetString(0));
                }
            }
            if (tables.Count > 0)
            {
                using (var command = new SqliteCommand("SELECT MAX(m) FROM (" + string.Join(" UNION ALL ", tables.ConvertAll(t => $"SELECT MAX(FID) AS m FROM {FeatureClass.Quote(t)}")) + ")", Database))
                {
                    var max = command.ExecuteScalar();
                    lastFid = System.Math.Max(lastFid, max is DBNull || max == null ? 0 : Convert.ToInt64(max));
                }
            }
            return ++lastFid;
        }

        private Relations relations;

        /// <summary>The relations between the feature classes.</summary>
        public Relations Relations => relations ?? (relations = new Relations(this));

        /// <summary>The reference rows of the feature classes and the selected ones.</summary>
        public Reference.ReferenceRows ReferenceRows { get; } = new Reference.ReferenceRows();

        /// <summary>The orientation new labels take unless the user gives one, in the orientation unit.</summary>
        public double DefaultOrientation { get; set; }

        /// <summary>The units the document gives its quantities in.</summary>
        private readonly System.Collections.Generic.Dictionary<UnitSupport.MeasuringUnitType, UnitSupport.MeasuringUnit> units =
            new System.Collections.Generic.Dictionary<UnitSupport.MeasuringUnitType, UnitSupport.MeasuringUnit> { [UnitSupport.MeasuringUnitType.Orientation] = UnitSupport.MeasuringUnit.Degree, [UnitSupport.MeasuringUnitType.Direction] = UnitSupport.MeasuringUnit.Degree, [UnitSupport.MeasuringUnitType.Angular] = UnitSupport.MeasuringUnit.Degree, [UnitSupport.MeasuringUnitType.Distance] = UnitSupport.MeasuringUnit.Meter, [UnitSupport.MeasuringUnitType.Angle] = UnitSupport.MeasuringUnit.Degrees000 };

        public UnitSupport.MeasuringUnit GetUnit(UnitSupport.MeasuringUnitType type) => units[type];

        /// <summary>The tables and views of the document's database.</summary>
        public DAL.Schema.ISchemaInfo GetSchemaInfo() => new DAL.Schema.SchemaInfo(this);

        /// <summary>
        /// The IN conditions on a column for the values, in batches of at most 1000, each with its
        /// parameters (see DAL.Extensions), e.g. "F.FID IN (:p0, :p1)".
        /// </summary>
        public System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.IList<Provider.DataParameter>>> BuildMultipleInConditionsEnumerable(
            string columnName, System.Collections.Generic.IEnumerable<long> values, Attribute attribute) =>
            DAL.Extensions.BuildMultipleInConditionsEnumerable(this, columnName, values, attribute);

        /// <summary>The IN conditions on the attribute's column (see the overload with a column name).</summary>
        public System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.IList<Provider.DataParameter>>> BuildMultipleInConditionsEnumerable(
            System.Collections.Generic.IEnumerable<long> values, Attribute attribute) =>
            BuildMultipleInConditionsEnumerable(attribute.Name, values, attribute);

        /// <summary>An SQL command on the document's database.</summary>
        public Provider.Command CreateCommand() => new Provider.Command(Database);

        public string ConnectionString => Database.ConnectionString;

        /// <summary>Reads the data model again: feature classes read before are read anew.</summary>
        public void LoadMetaTables() => LoadMetaTables(false);

        /// <summary>The document's coordinate system: the first SRID stored in TB_DICTIONARY; null when none is.</summary>
        public CoordinateSystem DefaultCoordinateSystem
        {
            get
            {
                if (!ExistsTable("TB_DICTIONARY"))
                {
                    return null;
                }
                using (var command = new Mono.Data.Sqlite.SqliteCommand("SELECT SRID FROM TB_DICTIONARY WHERE SRID IS NOT NULL ORDER BY F_CLASS_ID LIMIT 1", Database))
                {
                    try
                    {
                        var srid = command.ExecuteScalar();
                        return srid == null || srid is DBNull ? null : new CoordinateSystem(Convert.ToInt64(srid));
                    }
                    catch (Mono.Data.Sqlite.SqliteException)
                    {
                        return null; // no SRID column
                    }
                }
            }
        }

        public void LoadMetaTables(bool loadAll)
        {
            FeatureClasses.Clear();
            MetaTablesCleared?.Invoke(this, EventArgs.Empty);
            MetaTablesLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Raised when the data model has been read again.</summary>
        public event EventHandler MetaTablesLoaded;

        private RuleBaseCollection ruleBases;

        /// <summary>The feature rules attached to the feature classes.</summary>
        public RuleBaseCollection RuleBases => ruleBases ?? (ruleBases = new RuleBaseCollection(this));

        /// <summary>The feature rule definitions of the loaded plug-ins.</summary>
        public RuleDefCollection RuleDefs { get; } = new RuleDefCollection();

        /// <summary>The workflows of the document.</summary>
        public WorkflowCollection Workflows => new WorkflowCollection(this);

        /// <summary>Whether the document is on a server database (Oracle) rather than a file.</summary>
        public bool EnterpriseMode => Identifier?.EnterpriseMode ?? false;

        private TbSettingCollection tbSettings;

        /// <summary>The rows of the settings table.</summary>
        public TbSettingCollection TbSettings => tbSettings ?? (tbSettings = new TbSettingCollection(this));

        public Topics Topics => new Topics(this);

        public DomainCollection Domains => new DomainCollection(this);

        public LabelDefCollection LabelDefs => new LabelDefCollection(this);

        private Doc.Topologies.TopologyList topologies;

        /// <summary>The topologies of the document, read once from its table TB_TOPOLOGY (if there is one).</summary>
        public Doc.Topologies.TopologyList Topologies => topologies ?? (topologies = Doc.Topologies.TopologyList.Read(this));

        public Doc.IntersectionList Intersections { get; } = new Doc.IntersectionList();

        /// <summary>The position finder entries of the document.</summary>
        public MetaData.PositionFinderEntryCollection PositionFinder => new MetaData.PositionFinderEntryCollection(this);

        /// <summary>Values callers keep on the connection.</summary>
        public UserTagCollection UserTags { get; } = new UserTagCollection();

        private Explorer.TreeExplorer treeExplorer;

        /// <summary>The tree explorer profiles of the document.</summary>
        public Explorer.TreeExplorer TreeExplorer => treeExplorer ?? (treeExplorer = new Explorer.TreeExplorer(this, TBSysConnection?.SelectedUser?.Name));

        /// <summary>Raised when the user selects another job.</summary>
        public event Events.JobEventHandler JobSelected;

        /// <summary>The jobs of the document; a document without a selected job supports none.</summary>
        public JobList Jobs => jobs ?? (jobs = new JobList(this));

        private JobList jobs;

        public Jobs3.JobTemplateCollection JobTemplates => jobTemplates ?? (jobTemplates = new Jobs3.JobTemplateCollection(this));

        private Jobs3.JobTemplateCollection jobTemplates;

        public bool SupportsJobs => Jobs.Selected != null;

        /// <summary>What an FDO provider needs to reach the document: its file, user and name.</summary>
        public System.Collections.Generic.Dictionary<string, string> FdoConnectionParameters => new System.Collections.Generic.Dictionary<string, string>
        {
            ["Service"] = DataSource,
            ["Username"] = TBSysConnection?.SelectedUser?.Name ?? Environment.UserName,
            ["DataStore"] = DocumentName,
        };

        public void Dispose()
        {
            IsDisposed = true;
            Database?.Dispose();
        }
    }
}
