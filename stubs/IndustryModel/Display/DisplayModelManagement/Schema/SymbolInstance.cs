// Stand-in for the symbol definition schema's SymbolInstance: a symbol (Item, a SimpleSymbolDefinition)
// with the values given for its parameters and the units of its sizes.
using System.Xml.Serialization;

namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public class SymbolInstance
    {
        [XmlElement("SimpleSymbolDefinition", typeof(SimpleSymbolDefinition))]
        public object Item { get; set; }

        public ParameterOverrides ParameterOverrides { get; set; } = new ParameterOverrides();

        public SizeContextType SizeContext { get; set; }

        /// <summary>The symbol's parameters with their values (grid layers).</summary>
        public SymbolType Symbol { get; set; }
    }
}
