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

        /// <summary>The values of the statement's :name parameters.</summary>
        public DataParameterCollection Parameters => parameters ?? (parameters = new DataParameterCollection(command.Parameters));

        private DataParameterCollection parameters;

        /// <summary>The first column of the first row; null when there is none.</summary>
        public object ExecuteScalar()
        {
            command.CommandText = OracleSql.Translate(command.CommandText);
            return command.ExecuteScalar();
        }

        public string CommandText
        {
            get => command.CommandText;
            set => command.CommandText = value;
        }

        public DataReader ExecuteReader()
        {
            command.CommandText = OracleSql.Translate(command.CommandText);
            return new DataReader(command.ExecuteReader());
        }

        /// <summary>Runs the statement; the number of rows it changed.</summary>
        public int ExecuteNonQuery()
        {
            command.CommandText = OracleSql.Translate(command.CommandText);
            return command.ExecuteNonQuery();
        }

        public void Dispose() => command.Dispose();
    }
}
