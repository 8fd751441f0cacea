// Stand-in for the Industry Model's Autodesk.Map.IM.Exception.BlameCallerForExceptionAttribute: marks
// a method whose exception of the given type is the caller's fault.
namespace Autodesk.Map.IM.Exception
{
    [System.AttributeUsage(System.AttributeTargets.Method | System.AttributeTargets.Constructor, AllowMultiple = true)]
    public sealed class BlameCallerForExceptionAttribute : System.Attribute
    {
        public BlameCallerForExceptionAttribute(System.Type exceptionType)
        {
            ExceptionType = exceptionType;
        }

        public System.Type ExceptionType { get; }

        /// <summary>Whether exceptions derived from the type count too.</summary>
        public bool MatchInheriting { get; set; }
    }
}
