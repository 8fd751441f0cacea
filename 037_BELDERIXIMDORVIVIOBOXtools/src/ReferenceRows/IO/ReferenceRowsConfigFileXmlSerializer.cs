using System.Xml.Serialization;
using BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows.Domain;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows.IO
{
  /// <summary>
  /// This class provides an instance of <see cref="System.Xml.Serialization.XmlSerializer"/>
  /// to serialize or deserialize a <see cref="ReferenceRowsConfigFile"/>
  /// </summary>
  /// <seealso cref="XmlSerializer"/>
  public static class ReferenceRowsConfigFileXmlSerializer
  {
    /// <summary>
    /// Serializer for a <see cref="ReferenceRowsConfigFile"/>
    /// </summary>
    public static readonly XmlSerializer Default = new XmlSerializer(typeof (ReferenceRowsConfigFile));
  }
}
