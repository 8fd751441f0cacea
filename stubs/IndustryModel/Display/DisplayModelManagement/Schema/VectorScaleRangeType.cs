// Stand-in for the layer definition schema's VectorScaleRangeType: the styles (Items) a layer has
// between two map scales; a scale that is not given is NaN.
using System.Xml.Serialization;

namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public class VectorScaleRangeType
    {
        [XmlAttribute]
        public double MinScale { get; set; } = double.NaN;

        [XmlAttribute]
        public double MaxScale { get; set; } = double.NaN;

        [XmlElement("CompositeTypeStyle", typeof(CompositeTypeStyle))]
        public object[] Items { get; set; } = new object[0];

        [XmlElement("ExtendedData1")]
        public ExtendedDataType ExtendedData1 { get; set; }
    }
}
