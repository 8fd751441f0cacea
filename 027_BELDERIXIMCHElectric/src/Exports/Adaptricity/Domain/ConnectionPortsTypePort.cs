using System.Xml.Serialization;

namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity.Domain
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ConnectionPortsTypePort
    {
        /// <remarks/>
        [XmlAttribute(DataType = "integer")]
        public string BusID { get; set; }
    }
}
