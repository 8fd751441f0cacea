namespace BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows.Domain
{
  /// <summary>
  /// A data model code (module) the reference rows file needs.
  /// </summary>
  [global::System.SerializableAttribute()]
  [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
  public class ReferenceRowsConfigFileModule
  {
    public ReferenceRowsConfigFileModule() { }

    public ReferenceRowsConfigFileModule(string value)
    {
      Value = value;
    }

    [global::System.Xml.Serialization.XmlTextAttribute()]
    public string Value { get; set; }
  }
}
