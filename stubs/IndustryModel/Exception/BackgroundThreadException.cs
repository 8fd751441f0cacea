// Stand-in for the Industry Model's Autodesk.Map.IM.Exception.BackgroundThreadException: an exception
// of a background task, carried over to the calling thread as its InnerException.
namespace Autodesk.Map.IM.Exception
{
    public class BackgroundThreadException : System.Exception
    {
        public BackgroundThreadException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }

        public BackgroundThreadException(System.Exception innerException)
            : base(innerException.Message, innerException)
        {
        }
    }
}
