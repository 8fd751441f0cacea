// Stand-in for the Industry Model's Autodesk.Map.IM.Data.TBConnection on an Oracle schema: the
// document's SQLite database plays the schema of an Oracle user, with the Oracle functions its SQL uses.
namespace Autodesk.Map.IM.Data
{
    public partial class TBConnection
    {
        /// <summary>The Oracle functions the parts' SQL uses, for every database opened from now on.</summary>
        static TBConnection()
        {
            Mono.Data.Sqlite.SqliteFunction.RegisterFunction(typeof(OracleFunctions.Nvl));
            Mono.Data.Sqlite.SqliteFunction.RegisterFunction(typeof(OracleFunctions.SdoRelate));
            Mono.Data.Sqlite.SqliteFunction.RegisterFunction(typeof(OracleFunctions.ToChar));
            Mono.Data.Sqlite.SqliteFunction.RegisterFunction(typeof(OracleFunctions.Substr));
            Mono.Data.Sqlite.SqliteFunction.RegisterFunction(typeof(OracleFunctions.SdoCentroid));
            Mono.Data.Sqlite.SqliteFunction.RegisterFunction(typeof(OracleFunctions.Chr));
            Mono.Data.Sqlite.SqliteFunction.RegisterFunction(typeof(OracleFunctions.Decode));
            Mono.Data.Sqlite.SqliteFunction.RegisterFunction(typeof(OracleFunctions.ToDate));
        }

        /// <summary>From now on the connection names the Oracle schema of that user, played by its own database.</summary>
        public void PlayOracleSchema(string userName)
        {
            Identifier = new Provider.ConnectionIdentifier.Oracle { UserName = userName, FileName = DataSource };
            // Oracle's catalogue view of the schema's own views.
            using (var command = new Mono.Data.Sqlite.SqliteCommand("CREATE TEMP VIEW IF NOT EXISTS USER_VIEWS AS SELECT name AS VIEW_NAME FROM sqlite_master WHERE type = 'view'", Database))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>Whether the connection was closed for good.</summary>
        public bool IsDisposed { get; private set; }

        public bool IsOpen => !IsDisposed && Database?.State == System.Data.ConnectionState.Open;
    }
}
