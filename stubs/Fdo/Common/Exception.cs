// Stand-in for FDO's OSGeo.FDO.Common.Exception: an error raised by FDO (here: by the expression
// parser).
namespace OSGeo.FDO.Common
{
    public class Exception : System.Exception
    {
        public Exception(string message)
            : base(message)
        {
        }
    }
}
