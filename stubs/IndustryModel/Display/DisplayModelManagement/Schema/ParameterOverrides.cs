// Stand-in for the symbol definition schema's ParameterOverrides: the values a symbol instance gives
// to the symbol's parameters.
using System.Xml.Serialization;

namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public class ParameterOverrides
    {
        [XmlElement("Override")]
        public Override[] Override { get; set; } = new Override[0];
    }
}
