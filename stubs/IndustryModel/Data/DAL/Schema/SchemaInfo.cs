// Stand-in for the schema of the document's SQLite database (the data access layer's ISchemaInfo).
namespace Autodesk.Map.IM.Data.DAL.Schema
{
    internal class SchemaInfo : ISchemaInfo
    {
        private readonly TBConnection connection;

        internal SchemaInfo(TBConnection connection)
        {
            this.connection = connection;
        }

        public ITable GetTable(string name) => connection.ExistsTable(name) ? new SchemaTable(connection, name) : null;
    }
}
