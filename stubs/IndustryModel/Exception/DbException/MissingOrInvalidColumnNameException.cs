// Stand-in for the Industry Model's Autodesk.Map.IM.Exception.DbException.MissingOrInvalidColumnNameException: a column the statement names that the table lacks.
namespace Autodesk.Map.IM.Exception.DbException
{
    public class MissingOrInvalidColumnNameException : DatabaseException
    {
        public MissingOrInvalidColumnNameException(string message, System.Exception inner)
            : base(message, inner)
        {
        }
    }
}
