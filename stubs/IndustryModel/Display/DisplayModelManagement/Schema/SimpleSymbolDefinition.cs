// Stand-in for the symbol definition schema's SimpleSymbolDefinition: a symbol's name, graphics
// (Text, ...) and its parameters.
using System.Xml.Serialization;

namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public class SimpleSymbolDefinition
    {
        public string Name { get; set; }

        public string Description { get; set; }

        [XmlArrayItem("Text", typeof(Text))]
        public object[] Graphics { get; set; } = new object[0];

        public ParameterDefinition ParameterDefinition { get; set; } = new ParameterDefinition();
    }
}
