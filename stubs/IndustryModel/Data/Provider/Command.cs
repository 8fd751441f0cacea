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
            CommandText = commandText;
        }

        public string CommandText
        {
            get => command.CommandText;
            set => command.CommandText = value;
        }

        /// <summary>The parameters, bound by name (an Oracle ":name" in the text binds too).</summary>
        public DataParameterCollection Parameters => parameters ?? (parameters = new DataParameterCollection(command));

        private DataParameterCollection parameters;

        public DataReader ExecuteReader() => new DataReader(command.ExecuteReader());

        public object ExecuteScalar() => command.ExecuteScalar();

        /// <summary>Runs the statement; the number of rows it changed.</summary>
        public int ExecuteNonQuery() => command.ExecuteNonQuery();

        public void Dispose() => command.Dispose();
    }
}
