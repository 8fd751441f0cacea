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

        public string CommandText
        {
            get => command.CommandText;
            set => command.CommandText = value;
        }

        public DataReader ExecuteReader() => new DataReader(command.ExecuteReader());

        public void Dispose() => command.Dispose();
    }
}
