// Stand-in for the layer definition schema's CompositeTypeStyle: a style made of rules.
using System.Xml.Serialization;

namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public class CompositeTypeStyle
    {
        [XmlElement("CompositeRule")]
        public CompositeRule[] CompositeRule { get; set; } = new CompositeRule[0];
    }
}
