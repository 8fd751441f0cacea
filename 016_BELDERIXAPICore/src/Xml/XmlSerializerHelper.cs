/*
 * Caches one XmlSerializer per type T, built once when the generic class is first used, so callers
 * share it.
 */
using System.Xml.Serialization;

namespace BELDERIX.API.Core.Xml;

public sealed class XmlSerializerHelper<T>
{
    public static readonly XmlSerializer DefaultSerializer = new XmlSerializer(typeof(T));
}
