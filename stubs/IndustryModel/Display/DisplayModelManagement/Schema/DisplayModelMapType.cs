// Stand-in for the Industry Model's Autodesk.Map.IM.Display.DisplayModelManagement.Schema.DisplayModelMapType:
// the definition of a display model map.
using System.Xml.Serialization;

namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public class DisplayModelMapType
    {
        /// <summary>The map's units (e.g. "m").</summary>
        [XmlAttribute]
        public string Units { get; set; }
    }
}
