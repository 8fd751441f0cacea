// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Provider.ConnectionIdentifier: names the
// database a connection opens. Every database is played by SQLite: a SQLite identifier names its
// file, a server identifier (Oracle) gets a private in-memory database, as no server runs here.
namespace Autodesk.Map.IM.Data.Provider
{
    public abstract class ConnectionIdentifier
    {
        public abstract string DatabaseType { get; }

        /// <summary>The database named in short: the file of a SQLite database, else its type.</summary>
        public virtual string ShortConnectionString => DatabaseType;

        /// <summary>Whether the database is a server database (Oracle) rather than a file.</summary>
        public virtual bool EnterpriseMode => false;

        /// <summary>The SQLite connection string of the database that plays this one.</summary>
        internal abstract string ConnectionString { get; }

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

            /// <summary>The login user: the schema of the document.</summary>
            public string UserName { get; set; }

            /// <summary>The SQLite file that plays the schema; none gives a private in-memory database.</summary>
            public string FileName { get; set; }

            internal override string ConnectionString => string.IsNullOrEmpty(FileName) ? "Data Source=:memory:" : new Mono.Data.Sqlite.SqliteConnectionStringBuilder { DataSource = FileName, FailIfMissing = true }.ConnectionString;
        }
    }
}
