// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Provider.Command: an SQL command on the
// document's SQLite database.
using System;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Provider
{
    public class Command : IDisposable
    {
        private readonly SqliteCommand command;

        internal Command(SqliteConnection connection)
        {
            command = connection.CreateCommand();
        }

        public Command(string commandText, Connection connection)
            : this(connection.Database)
        {
            CommandText = connection.Identifier?.EnterpriseMode == true ? OracleDialect.ToSqlite(commandText) : commandText;
        }

        public string CommandText
        {
            get => command.CommandText;
            set => command.CommandText = value;
        }

        /// <summary>The parameters, bound by name (":name" in the SQL) when the command runs.</summary>
        public DataParameterCollection Parameters { get; } = new DataParameterCollection();

        public DataReader ExecuteReader() => new DataReader(Bind().ExecuteReader());

        /// <summary>Drops the carriage returns of the command text (the database takes plain line ends).</summary>
        public void FixWhiteSpaceInCommandText() => CommandText = CommandText.Replace("\r", string.Empty);

        /// <summary>Runs the statement; the number of rows it changed.</summary>
        public int ExecuteNonQuery() => Bind().ExecuteNonQuery();

        /// <summary>Runs the statement once for each index below the count, binding the index's element of
        /// each array parameter (Oracle's array binding); the number of rows it changed.</summary>
        public int ExecuteArray(int count)
        {
            var changed = 0;
            for (var i = 0; i < count; i++)
            {
                command.Parameters.Clear();
                foreach (var parameter in Parameters)
                    command.Parameters.AddWithValue(":" + parameter.Name, (parameter.Value is Array values ? values.GetValue(i) : parameter.Value) ?? DBNull.Value);
                changed += command.ExecuteNonQuery();
            }
            return changed;
        }
        /// <summary>The first column of the first row; null when there is none.</summary>
        public object ExecuteScalar() => Bind().ExecuteScalar();

        /// <summary>Binds the parameters by name, the name given with or without its leading colon.</summary>
        private SqliteCommand Bind()
        {
            command.CommandText = OracleSql.Translate(command.CommandText);
            command.Parameters.Clear();
            foreach (var parameter in Parameters)
                command.Parameters.AddWithValue(":" + parameter.Name.TrimStart(':'), parameter.Value ?? DBNull.Value);
            return command;
        }

        public void Dispose() => command.Dispose();
    }
}
