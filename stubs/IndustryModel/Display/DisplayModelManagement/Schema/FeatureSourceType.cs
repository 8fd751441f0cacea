// Stand-in for the feature source schema's FeatureSourceType: the document of a feature source
// resource, its FDO provider with its connection parameters and the long transaction it reads.
using System.Xml.Serialization;

namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    [XmlRoot("FeatureSource")]
    public class FeatureSourceType
    {
        public string Provider { get; set; }

        [XmlElement("Parameter")]
        public NameValuePairType[] Parameter { get; set; } = new NameValuePairType[0];

        public string LongTransaction { get; set; }
    }
}
