// Stand-in for the symbol definition schema's Parameter: a parameter of a symbol, its kind and its
// default value (an expression).
using System.Xml.Serialization;

namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public class Parameter
    {
        [XmlAttribute]
        public DataType DataType { get; set; }

        [XmlAttribute]
        public string DefaultValue { get; set; }

        /// <summary>The values the parameter takes (grid layers: its colour).</summary>
        [XmlElement("ParameterValueDictionary")]
        public Override[] ParameterValueDictionary { get; set; }
    }
}
