// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Provider.ConnectionIdentifier: names the
// database a connection opens. Every database is played by SQLite: a SQLite identifier names its
// file, a server identifier (Oracle) gets a private in-memory database, as no server runs here.
namespace Autodesk.Map.IM.Data.Provider
{
    public abstract class ConnectionIdentifier
    {
        public abstract string DatabaseType { get; }

        /// <summary>Whether the database is a server database (Oracle) rather than a file.</summary>
        public virtual bool EnterpriseMode => false;

        /// <summary>The SQLite connection string of the database that plays this one.</summary>
        internal abstract string ConnectionString { get; }

        /// <summary>The database in short, as shown to users.</summary>
        public virtual string ShortConnectionString => DatabaseType;

        public static T Create<T>() where T : ConnectionIdentifier, new() => new T();

        public class SQLite : ConnectionIdentifier
        {
            public string FileName { get; set; }

            public override string DatabaseType => "SQLite";

            public override string ShortConnectionString => FileName;

            /// <summary>The file must exist: a connection opens a database, it creates none.</summary>
            internal override string ConnectionString => new Mono.Data.Sqlite.SqliteConnectionStringBuilder { DataSource = FileName, FailIfMissing = true }.ConnectionString;
        }

        public class Oracle : ConnectionIdentifier
        {
            public override string DatabaseType => "Oracle";

            public override bool EnterpriseMode => true;

            internal override string ConnectionString => "Data Source=:memory:";
        }
    }
}
