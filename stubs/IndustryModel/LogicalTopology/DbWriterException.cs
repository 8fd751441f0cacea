// Stand-in for the Industry Model's DbWriterException: a topology could not be written.
namespace Autodesk.Map.IM.LogicalTopology
{
    public class DbWriterException : System.Exception
    {
        public DbWriterException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
