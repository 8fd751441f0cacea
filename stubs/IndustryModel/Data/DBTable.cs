// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DBTable: a table of the document's database.
namespace Autodesk.Map.IM.Data
{
    public class DBTable : Table
    {
        private readonly TBConnection connection;

        public DBTable(TBConnection connection, string tableName)
        {
            this.connection = connection;
            TableName = tableName;
        }

        public override string TableName { get; }

        public override TBConnection Connection => connection;

        public bool Exists() => connection.ExistsTable(TableName);
    }
}
