// The stand-in's display model map (see IDisplayModelMap): its definition and its layers.
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Autodesk.Map.IM.Display.DisplayModelManagement
{
    public class DisplayModelMap : IDisplayModelMap
    {
        [XmlElement("Definition")]
        public Schema.DisplayModelMapType MapDefinition { get; set; } = new Schema.DisplayModelMapType();

        [XmlElement("Layer")]
        public List<DisplayModelMapLayer> LayerList { get; set; } = new List<DisplayModelMapLayer>();

        object IDisplayModelMap.Definition => MapDefinition;

        IEnumerable<IDisplayModelMapLayer> IDisplayModelMap.Layers => LayerList;
    }
}
