// Stand-in for the Industry Model's Autodesk.Map.IM.Exception.OperationCanceledException: the user (or a rule) cancelled an operation.
namespace Autodesk.Map.IM.Exception
{
    public class OperationCanceledException : IMException
    {
        public OperationCanceledException(string message)
            : base(message)
        {
        }
    }
}
