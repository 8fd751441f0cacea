// Stand-in for the Industry Model's Autodesk.Map.IM.Exception.DelegationMethodAttribute: marks a
// method or constructor that only hands its arguments on, so faults are reported at the callee.
namespace Autodesk.Map.IM.Exception
{
    [System.AttributeUsage(System.AttributeTargets.Method | System.AttributeTargets.Constructor)]
    public sealed class DelegationMethodAttribute : System.Attribute
    {
    }
}
