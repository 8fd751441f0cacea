/*
 * Maps one attribute entry of a reference row for XmlSerializer: Name and Value are read from
 * unqualified child elements, while ID and REFID are read from XML attributes of the same element.
 */
namespace BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows.Domain
{
  /// <summary>
  /// One attribute value of a reference row in the reference rows file.
  /// </summary>
  [global::System.SerializableAttribute()]
  [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
  public class ReferenceRowsConfigFileReferenceRowAttribute
  {
    [global::System.Xml.Serialization.XmlElementAttribute(Form = global::System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string Name { get; set; }

    [global::System.Xml.Serialization.XmlElementAttribute(Form = global::System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string Value { get; set; }

    /// <summary>
    /// ID and REFID stay null when the element lacks those attributes.
    /// </summary>
    [global::System.Xml.Serialization.XmlAttributeAttribute()]
    public string ID { get; set; }

    [global::System.Xml.Serialization.XmlAttributeAttribute()]
    public string REFID { get; set; }
  }
}
