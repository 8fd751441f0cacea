/*
 * Root and helper types that XmlSerializer reads an INTERLIS 2.2 transfer into. Transfer is bound
 * to the TRANSFER root element and splits into a header section and a data section. The small
 * entry classes and RoleType carry their values only in XML attributes.
 */
namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    using System.Xml.Serialization;

    /// <summary>
    /// Root of an INTERLIS 2.2 transfer file: the header and the data section with its baskets.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.interlis.ch/INTERLIS2.2")]
    [System.Xml.Serialization.XmlRootAttribute("TRANSFER", Namespace="http://www.interlis.ch/INTERLIS2.2", IsNullable=false)]
    public class Transfer
    {
        /// <summary>
        /// The property names are written in capitals so that they match the element names without
        /// extra attributes.
        /// </summary>
        public HeaderSection HEADERSECTION { get; set; }

        public DataSection DATASECTION { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class Delentry
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TAG { get; set; }
    }

    /// <summary>
    /// Tagentry and Valentry share FROM and TO as attribute text; Valentry adds a third attribute,
    /// ATTR.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class Tagentry
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FROM { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TO { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class Valentry
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ATTR { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FROM { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TO { get; set; }
    }

    /// <summary>
    /// No members: the element is matched by its type name, and any content inside it is dropped on
    /// reading.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="INTERLIS.AXIS", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class INTERLISAXIS
    {
    }

    /// <summary>
    /// Reference from one object to another (REF holds the TID of the referenced object).
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class RoleType
    {
        /// <summary>
        /// REF, EXTREF and BID are optional strings; an attribute that is absent reads as null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EXTREF { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID { get; set; }

        /// <summary>
        /// positiveInteger is string-backed in XmlSerializer as well, so ORDER_POS arrives as text
        /// and is not range-checked here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="positiveInteger")]
        public string ORDER_POS { get; set; }
    }
}
