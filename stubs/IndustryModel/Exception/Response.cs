// Stand-in for the Industry Model's Autodesk.Map.IM.Exception.Response: how an exception is to be
// answered.
namespace Autodesk.Map.IM.Exception
{
    public enum Response
    {
        Ok,
        Cancel,
        Retry,
        Ignore
    }
}
