// Stand-in for the Industry Model's Autodesk.Map.IM.Display.DisplayModelManagement.Schema.DisplayModelMapType:
// the definition of a display model map.
using System.Xml.Serialization;

namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public class DisplayModelMapType
    {
        /// <summary>The map's units (metres per map unit, e.g. 1).</summary>
        [XmlAttribute]
        public double Units { get; set; }
    }
}
