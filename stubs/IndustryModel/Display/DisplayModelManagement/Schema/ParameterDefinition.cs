// Stand-in for the symbol definition schema's ParameterDefinition: the parameters of a symbol.
using System.Xml.Serialization;

namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public class ParameterDefinition
    {
        [XmlElement("Parameter")]
        public Parameter[] Parameter { get; set; } = new Parameter[0];
    }
}
