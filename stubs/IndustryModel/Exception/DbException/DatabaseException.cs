// Stand-in for the Industry Model's Autodesk.Map.IM.Exception.DbException.DatabaseException: a fault the database reported.
namespace Autodesk.Map.IM.Exception.DbException
{
    public class DatabaseException : System.Exception
    {
        public DatabaseException(string message, System.Exception inner)
            : base(message, inner)
        {
        }
    }
}
