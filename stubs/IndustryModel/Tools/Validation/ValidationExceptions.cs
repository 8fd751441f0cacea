// Stand-in for the Industry Model's Autodesk.Map.IM.Tools.Validation.ValidationExceptions: the rules
// a name breaks.
using System.Collections.Generic;
using Autodesk.Map.IM.Update.Xml;

namespace Autodesk.Map.IM.Tools.Validation
{
    public class ValidationExceptions
    {
        public List<ValidationException> Exceptions { get; } = new List<ValidationException>();
    }
}
