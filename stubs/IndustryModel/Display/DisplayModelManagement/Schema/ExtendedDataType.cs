// Stand-in for the layer definition schema's ExtendedDataType: free XML elements of a scale range.
using System.Xml;
using System.Xml.Serialization;

namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public class ExtendedDataType
    {
        [XmlAnyElement]
        public XmlElement[] Any { get; set; }
    }
}
