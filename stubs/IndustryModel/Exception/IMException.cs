// Stand-in for the Industry Model's Autodesk.Map.IM.Exception.IMException: the base of the product's
// exceptions.
using System.Runtime.Serialization;

namespace Autodesk.Map.IM.Exception
{
    [System.Serializable]
    public class IMException : System.Exception
    {
        public IMException(string message)
            : base(message)
        {
        }

        public IMException(string message, System.Exception inner, string details)
            : base(message, inner)
        {
            Details = details;
        }

        protected IMException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>Further text about the fault, or null.</summary>
        public string Details { get; }

        /// <summary>The answer by which the fault is fixed, or null.</summary>
        protected virtual Response? FixedResponse => null;
    }
}
