// Stand-in for the Industry Model's Autodesk.Map.IM.Exception.DbException.UniqueConstraintViolatedException:
// a write that breaks a unique constraint of the database.
namespace Autodesk.Map.IM.Exception.DbException
{
    public class UniqueConstraintViolatedException : System.Exception
    {
        public UniqueConstraintViolatedException(string message)
            : base(message)
        {
        }
    }
}
