// Stand-in for the symbol definition schema's Override: the value (an expression) of one parameter.
using System.Xml.Serialization;

namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public class Override
    {
        [XmlAttribute]
        public string ParameterIdentifier { get; set; }

        [XmlAttribute]
        public string ParameterValue { get; set; }
    }
}
