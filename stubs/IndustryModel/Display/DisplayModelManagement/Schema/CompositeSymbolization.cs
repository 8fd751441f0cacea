// Stand-in for the symbol definition schema's CompositeSymbolization: the symbols a rule draws.
using System.Xml.Serialization;

namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public class CompositeSymbolization
    {
        [XmlElement("SymbolInstance")]
        public SymbolInstance[] SymbolInstance { get; set; } = new SymbolInstance[0];
    }
}
