/*
 * Maps the data section of an INTERLIS 2.2 transfer for XmlSerializer. Items receives one object
 * per basket element, in document order, and the element name picks the class. Tagentry and
 * Valentry hold only string attributes. RoleType is the reference element through which objects
 * point at other objects by REF or EXTREF.
 */
using System;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.AVGBS.Serialization;

/// <remarks/>
[XmlType(Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class DataSection
{
    /// <remarks/>
    [XmlElement("GB2AV.Eigentumsverhaeltnis", typeof(GB2AVEigentumsverhaeltnis))]
    [XmlElement("GB2AV.Grundstuecksbeschrieb", typeof(GB2AVGrundstuecksbeschrieb))]
    [XmlElement("GB2AV.Mutationstabelle", typeof(GB2AVMutationstabelle))]
    [XmlElement("GB2AV.Vollzugsgegenstaende", typeof(GB2AVVollzugsgegenstaende))]
    public object[] Items { get; set; }
}

/// <remarks/>
[XmlType(Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class Tagentry
{
    [XmlAttribute()] public string FROM { get; set; }
    [XmlAttribute()] public string TO { get; set; }
}

/// <remarks/>
[XmlType(Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class Valentry
{
    [XmlAttribute()] public string ATTR { get; set; }
    [XmlAttribute()] public string FROM { get; set; }
    [XmlAttribute()] public string TO { get; set; }
}

/// <remarks/>
[XmlType(Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class RoleType
{
    [XmlAttribute()] public string REF { get; set; }
    [XmlAttribute()] public string EXTREF { get; set; }
    [XmlAttribute()] public string BID { get; set; }
    /// <summary>
    /// ORDER_POS stays a string in C#, so no int range limits it, and it is null when the attribute
    /// is absent.
    /// </summary>
    [XmlAttribute(DataType = "positiveInteger")] public string ORDER_POS { get; set; }
}
