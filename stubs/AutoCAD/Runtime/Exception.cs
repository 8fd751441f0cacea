// Stand-in for AutoCAD's Autodesk.AutoCAD.Runtime.Exception: a failure of the drawing database,
// carrying its ErrorStatus (which is also its message).
namespace Autodesk.AutoCAD.Runtime
{
    public class Exception : System.Exception
    {
        public Exception(ErrorStatus errorStatus)
            : base(errorStatus.ToString())
        {
            ErrorStatus = errorStatus;
        }

        public ErrorStatus ErrorStatus { get; }
    }
}
