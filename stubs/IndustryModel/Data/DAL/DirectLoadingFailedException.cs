// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DAL.DirectLoadingFailedException: a bulk
// insert by direct loading failed.
namespace Autodesk.Map.IM.Data.DAL
{
    public class DirectLoadingFailedException : System.Exception
    {
        public DirectLoadingFailedException(string message) : base(message)
        {
        }
    }
}
