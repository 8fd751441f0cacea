// Stand-in for the layer definition schema's VectorLayerDefinitionType: the styles of a vector layer
// by scale range, the feature class and geometry it shows and the filter selecting its features.
using System.Xml.Serialization;

namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public class VectorLayerDefinitionType : LayerDefinitionBaseType
    {
        public string FeatureName { get; set; }

        public string Geometry { get; set; }

        public string Filter { get; set; }

        [XmlElement("VectorScaleRange")]
        public VectorScaleRangeType[] VectorScaleRange { get; set; } = new VectorScaleRangeType[0];
    }
}
