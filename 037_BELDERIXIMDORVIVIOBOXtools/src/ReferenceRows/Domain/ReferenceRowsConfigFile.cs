namespace BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows.Domain
{
  /// <summary>
  /// The reference rows file: the data model codes of the document it was written from and its
  /// reference rows.
  /// </summary>
  [global::System.SerializableAttribute()]
  [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
  [global::System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
  public class ReferenceRowsConfigFile
  {
    [global::System.Xml.Serialization.XmlArrayAttribute(Form = global::System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [global::System.Xml.Serialization.XmlArrayItemAttribute("Module", Form = global::System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
    public ReferenceRowsConfigFileModule[] Modules { get; set; }

    [global::System.Xml.Serialization.XmlElementAttribute("ReferenceRow", Form = global::System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public ReferenceRowsConfigFileReferenceRow[] ReferenceRow { get; set; }
  }
}
