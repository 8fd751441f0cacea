// Stand-in for the symbol definition schema's Override: the value (an expression) of one parameter.
using System.Xml.Serialization;

namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public class Override
    {
        [XmlElement]
        public string ParameterIdentifier { get; set; }

        [XmlElement]
        public string ParameterValue { get; set; }
    }
}
