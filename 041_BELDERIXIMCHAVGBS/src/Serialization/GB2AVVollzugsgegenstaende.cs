/*
 * Maps the execution-items basket for XmlSerializer: a typed array of Vollzugsgegenstand objects
 * plus the basket attributes. Each object holds a status, a wrapped mutation number, journal and
 * register entries and remarks, and declares its identification attributes on the same class.
 */
using System;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.AVGBS.Serialization;

/// <remarks/>
[XmlType(TypeName = "GB2AV.Vollzugsgegenstaende", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVVollzugsgegenstaende
{
    /// <summary>
    /// This array is typed, so only GB2AV.Vollzugsgegenstaende.Vollzugsgegenstand children fill it,
    /// and a null array writes no children.
    /// </summary>
    [XmlElement("GB2AV.Vollzugsgegenstaende.Vollzugsgegenstand")]
    public GB2AVVollzugsgegenstaendeGB2AVVollzugsgegenstaendeVollzugsgegenstand[] Items { get; set; }
    [XmlAttribute()] public string BID { get; set; }
    [XmlAttribute()] public string TOPICS { get; set; }
    [XmlAttribute()] public string KIND { get; set; }
    [XmlAttribute()] public string STARTSTATE { get; set; }
    [XmlAttribute()] public string ENDSTATE { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVVollzugsgegenstaendeGB2AVVollzugsgegenstaendeVollzugsgegenstand
{
    /// <summary>
    /// Status has no Specified flag, so it is always written.
    /// </summary>
    public GB2AVVollzugsgegenstaendeVollzugsgegenstandStatus Status { get; set; }
    public GB2AVVollzugsgegenstaendeVollzugsgegenstandMutationsnummer Mutationsnummer { get; set; }
    public string TagebuchEintrag { get; set; }
    public string TagebuchBeleg { get; set; }
    public string GrundbuchEintrag { get; set; }
    public string Bemerkungen { get; set; }
    [XmlAttribute()] public string TID { get; set; }
    [XmlAttribute()] public string BID { get; set; }
    [XmlAttribute()] public string OPERATION { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVVollzugsgegenstaendeVollzugsgegenstandMutationsnummer
{
    [XmlElement("GB2AV.MutationsNummer")] public GB2AVMutationsNummer GB2AVMutationsNummer { get; set; }
}
