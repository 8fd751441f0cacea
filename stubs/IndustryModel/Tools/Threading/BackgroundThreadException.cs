// Stand-in for the Industry Model's Autodesk.Map.IM.Tools.Threading.BackgroundThreadException: a fault
// of a background thread handed on to the thread that waits for it.
namespace Autodesk.Map.IM.Tools.Threading
{
    public class BackgroundThreadException : System.Exception
    {
        public BackgroundThreadException(System.Exception inner)
            : base(inner.Message, inner)
        {
        }
    }
}
