// Stand-in for the Industry Model's Autodesk.Map.IM.Exception.DbException.InvalidSqlStatementException: a statement the database cannot run.
namespace Autodesk.Map.IM.Exception.DbException
{
    public class InvalidSqlStatementException : DatabaseException
    {
        public InvalidSqlStatementException(string message, System.Exception inner)
            : base(message, inner)
        {
        }
    }
}
