// Stand-in for the layer definition schema's VectorLayerDefinitionType: the styles of a vector layer
// by scale range.
using System.Xml.Serialization;

namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public class VectorLayerDefinitionType
    {
        [XmlElement("VectorScaleRange")]
        public VectorScaleRangeType[] VectorScaleRange { get; set; } = new VectorScaleRangeType[0];
    }
}
