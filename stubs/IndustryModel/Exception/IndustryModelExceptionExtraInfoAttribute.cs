// Stand-in for the Industry Model's Autodesk.Map.IM.Exception.IndustryModelExceptionExtraInfoAttribute:
// marks an exception property that error reports show beside the message.
namespace Autodesk.Map.IM.Exception
{
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public sealed class IndustryModelExceptionExtraInfoAttribute : System.Attribute
    {
    }
}
