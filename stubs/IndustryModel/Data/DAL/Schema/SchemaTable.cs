// Stand-in for a table or view of a document's schema (ISchemaInfo.GetTable): its name, whether it is a
// view and, for a view, its SELECT statement.
using System.Text.RegularExpressions;

namespace Autodesk.Map.IM.Data.DAL.Schema
{
    internal class SchemaTable : ITable
    {
        private readonly TBConnection connection;

        internal SchemaTable(TBConnection connection, string name, bool isView, string sql)
        {
            this.connection = connection;
            Name = name;
            IsView = isView;
            // sqlite_master keeps "CREATE VIEW name AS select ..."; the definition is the SELECT.
            ViewDefinition = isView && sql != null ? Regex.Replace(sql, @"^\s*CREATE\s+VIEW\s+.+?\s+AS\s+", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline) : null;
        }

        public string Name { get; }

        public bool IsView { get; }

        public string ViewDefinition { get; }

        /// <summary>Drops the table or view (SQLite has no cascade: the flag changes nothing).</summary>
        public void Drop(bool cascade)
        {
            new SchemaInfo(connection).Execute($"DROP {(IsView ? "VIEW" : "TABLE")} {FeatureClass.Quote(Name)}");
            connection.FeatureClasses.Clear();
        }
    }
}
