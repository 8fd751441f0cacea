// Stand-in for the Industry Model's Autodesk.Map.IM.Data.TBConnection: one document's data. Its
// feature classes are tables of an in-process SQLite database (a file, or memory when none is
// given).
using System;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public class TBConnection : IDisposable
    {
        public TBConnection(string sqliteFile)
        {
            DataSource = string.IsNullOrEmpty(sqliteFile) ? ":memory:" : sqliteFile;
            DocumentName = string.IsNullOrEmpty(sqliteFile) ? "Document" : System.IO.Path.GetFileNameWithoutExtension(sqliteFile);
            Database = new SqliteConnection("Data Source=" + DataSource);
            Database.Open();
        }

        /// <summary>The SQLite file, or ":memory:".</summary>
        public string DataSource { get; }

        /// <summary>The open SQLite database that holds the document's tables.</summary>
        public SqliteConnection Database { get; }

        public string DocumentName { get; set; }

        public void Dispose() => Database.Dispose();
    }
}
