// Stand-in for the Industry Model's Autodesk.Map.IM.Data.TableNotFoundException: a table that the
// document's database does not have.
namespace Autodesk.Map.IM.Data
{
    public class TableNotFoundException : System.Exception
    {
        public TableNotFoundException(string tableName, TBConnection connection)
            : base($"The table {tableName} does not exist in {connection.DocumentName}.")
        {
        }
    }
}
