// Stand-in for the Industry Model's PrecisionTooSmallException: a value (e.g. a lease time) finer than the database column keeps.
namespace Autodesk.Map.IM.Exception.DbException
{
    public class PrecisionTooSmallException : DatabaseException
    {
        public PrecisionTooSmallException(string message, System.Exception inner)
            : base(message, inner)
        {
        }
    }
}
