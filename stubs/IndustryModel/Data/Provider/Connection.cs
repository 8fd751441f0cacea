// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Provider.Connection: an open connection to
// the SQLite database that plays the database its identifier names.
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Provider
{
    public class Connection : System.IDisposable
    {
        protected Connection()
        {
        }

        public Connection(ConnectionIdentifier identifier)
        {
            Identifier = identifier;
        }

        public ConnectionIdentifier Identifier { get; protected set; }

        /// <summary>Whether the database is a server database (Oracle) rather than a file.</summary>
        public bool EnterpriseMode => Identifier?.EnterpriseMode ?? false;

        /// <summary>The open SQLite database; null until the connection is opened.</summary>
        public SqliteConnection Database { get; protected set; }

        /// <summary>The version of the database server (SQLite's); null while not open.</summary>
        public string ServerVersion => Database?.ServerVersion;

        public bool IsOpen => Database != null;

        /// <summary>The database connection underneath (its server version, ...).</summary>
        public System.Data.Common.DbConnection CommonConnection => Database;

        /// <summary>Opens the database the identifier names.</summary>
        public void Open()
        {
            if (Database != null)
            {
                return;
            }
            var database = new SqliteConnection(Identifier.ConnectionString);
            database.Open();
            Database = database;
        }

        /// <summary>Whether the database has a table or view of that name.</summary>
        public bool ExistsTable(string tableName)
        {
            using (var command = new SqliteCommand("SELECT COUNT(*) FROM sqlite_master WHERE type IN ('table', 'view') AND name = @name COLLATE NOCASE", Database))
            {
                command.Parameters.AddWithValue("@name", tableName ?? string.Empty);
                return System.Convert.ToInt64(command.ExecuteScalar()) > 0;
            }
        }

        /// <summary>Closes the database; Open opens it again.</summary>
        public void Close()
        {
            Database?.Dispose();
            Database = null;
        }

        /// <summary>Starts a transaction; the commands run on the database until it ends belong to it.</summary>
        /// <summary>A new command on the database.</summary>
        public void Dispose() => Close();

        public Command CreateCommand() => new Command(Database);

        public Transaction BeginTransaction() => new Transaction(Database.BeginTransaction());
    }
}
