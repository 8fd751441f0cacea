// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DBTable: a table of the document's database.
namespace Autodesk.Map.IM.Data
{
    public class DBTable
    {
        private readonly TBConnection connection;

        public DBTable(TBConnection connection, string tableName)
        {
            this.connection = connection;
            TableName = tableName;
        }

        public string TableName { get; }

        public bool Exists() => connection.ExistsTable(TableName);

        /// <summary>The table's columns.</summary>
        public Attributes Attributes => new FeatureClass(connection, TableName).Attributes;
    }
}
