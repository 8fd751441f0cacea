// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DAL.RecordReader: reads the rows of an SQL
// query on a connection, a value at a time by column name.
using System;
using System.Globalization;
using Autodesk.Map.IM.Data.Provider;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.DAL
{
    public class RecordReader : IDisposable
    {
        private readonly Provider.Connection connection;
        private SqliteCommand command;
        private SqliteDataReader reader;

        public RecordReader(Provider.Connection connection)
        {
            this.connection = connection;
        }

        public void Open(string sql)
        {
            command = new SqliteCommand(sql, connection.Database);
            reader = command.ExecuteReader();
        }

        public bool Read() => reader.Read();

        public string StrValue(string column) => reader[column] is DBNull ? null : Convert.ToString(reader[column], CultureInfo.InvariantCulture);

        public long LngValue(string column) => reader[column] is DBNull ? 0 : Convert.ToInt64(reader[column], CultureInfo.InvariantCulture);

        public void Close()
        {
            reader?.Dispose();
            command?.Dispose();
        }

        public void Dispose() => Close();
    }
}
