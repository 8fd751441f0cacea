// Stand-in for the Industry Model's Autodesk.Map.IM.Exception.IndustryModelException: tells the kinds
// of faults apart.
namespace Autodesk.Map.IM.Exception
{
    public static class IndustryModelException
    {
        /// <summary>True for a fault of a database operation (the database's own or the provider's).</summary>
        public static bool IsDatabaseOperationException(System.Exception exception) =>
            exception is DbException.DatabaseException || exception is System.Data.Common.DbException;
    }
}
