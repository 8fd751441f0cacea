// Stand-in for the Industry Model's Autodesk.Map.IM.Exception.DbException.RootJobIsReadOnlyException: a write to
// the root job, which is read-only.
namespace Autodesk.Map.IM.Exception.DbException
{
    public class RootJobIsReadOnlyException : System.Exception
    {
        public RootJobIsReadOnlyException(string message)
            : base(message)
        {
        }
    }
}
