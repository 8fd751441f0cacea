/*
 * Maps the ownership basket of the GB2AV transfer for XmlSerializer. The basket class keeps its
 * objects in one mixed Items array, where each element name selects the concrete class, next to
 * the basket's own attributes. Most object types pair a content record with an anonymous subclass
 * that adds the TID, BID and OPERATION attributes; the RechtGrundstueck object declares content
 * and attributes in one class. Optional enums use the serializer's Specified convention, and links
 * between objects are RoleType references.
 */
using System;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.AVGBS.Serialization;

/// <remarks/>
[XmlType(TypeName = "GB2AV.Eigentumsverhaeltnis", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVEigentumsverhaeltnis
{
    /// <summary>
    /// On read, each child element becomes an instance of the class listed for its name, kept in
    /// document order. On write, the element name comes from the runtime type, so an object of an
    /// unlisted type makes serialization throw.
    /// </summary>
    [XmlElement("GB2AV.Eigentumsverhaeltnis.GemeinschaftTeilhaber", typeof(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGemeinschaftTeilhaber))]
    [XmlElement("GB2AV.Eigentumsverhaeltnis.Grundstueck", typeof(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGrundstueck))]
    [XmlElement("GB2AV.Eigentumsverhaeltnis.Person", typeof(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisPerson))]
    [XmlElement("GB2AV.Eigentumsverhaeltnis.RechtGrundstueck", typeof(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtGrundstueck))]
    [XmlElement("GB2AV.Eigentumsverhaeltnis.RechtPerson", typeof(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtPerson))]
    public object[] Items { get; set; }
    /// <summary>
    /// Basket-level attributes; XmlSerializer leaves out any that are null.
    /// </summary>
    [XmlAttribute()] public string BID { get; set; }
    [XmlAttribute()] public string TOPICS { get; set; }
    [XmlAttribute()] public string KIND { get; set; }
    [XmlAttribute()] public string STARTSTATE { get; set; }
    [XmlAttribute()] public string ENDSTATE { get; set; }
}

/// <remarks/>
[XmlType(TypeName = "GB2AV.Eigentumsverhaeltnis.Person", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVEigentumsverhaeltnisPerson
{
    public GB2AVEigentumsverhaeltnisPersonArt Art { get; set; }
    /// <summary>
    /// XmlSerializer writes Art only when this flag is true and sets the flag when it reads an Art
    /// element. Without the flag, the enum would always be written with its default value.
    /// </summary>
    [XmlIgnore()] public bool ArtSpecified { get; set; }
    public string Name { get; set; }
    public string Vorname { get; set; }
    public string Strasse { get; set; }
    public string Hausnummer { get; set; }
    public string GebaeudeBezeichnung { get; set; }
    public string Ortsteil { get; set; }
    public string PLZ { get; set; }
    public string Ortschaft { get; set; }
    public string Land { get; set; }
    /// <summary>
    /// The birth date parts are xs:integer in the schema but are held as strings, so a missing part
    /// stays null instead of becoming 0.
    /// </summary>
    [XmlElement(DataType = "integer")] public string Geburtsjahr { get; set; }
    [XmlElement(DataType = "integer")] public string Geburtsmonat { get; set; }
    [XmlElement(DataType = "integer")] public string Geburtstag { get; set; }
    public string ZusatzinformationEmpfaenger { get; set; }
    public string PostDienstleistung { get; set; }
    public GB2AVEigentumsverhaeltnisPersonGeschlecht Geschlecht { get; set; }
    /// <summary>
    /// Same rule as ArtSpecified: Geschlecht is written only while this is true.
    /// </summary>
    [XmlIgnore()] public bool GeschlechtSpecified { get; set; }
    public string Sitz { get; set; }
    public string EPID { get; set; }
    public string UID { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisPerson : GB2AVEigentumsverhaeltnisPerson
{
    /// <summary>
    /// These three attributes sit on the object element itself, while the inherited properties
    /// become its child elements.
    /// </summary>
    [XmlAttribute()] public string TID { get; set; }
    [XmlAttribute()] public string BID { get; set; }
    [XmlAttribute()] public string OPERATION { get; set; }
}

/// <remarks/>
[XmlType(TypeName = "GB2AV.Eigentumsverhaeltnis.Grundstueck", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVEigentumsverhaeltnisGrundstueck
{
    public GB2AVGrundstuecksArtGB Art { get; set; }
    /// <summary>
    /// Art is written only when this is true; Nummer is a reference type and is simply left out
    /// when null.
    /// </summary>
    [XmlIgnore()] public bool ArtSpecified { get; set; }
    public GB2AVEigentumsverhaeltnisGrundstueckNummer Nummer { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVEigentumsverhaeltnisGrundstueckNummer
{
    /// <summary>
    /// Adds one element level: the number sits in a GB2AV.GrundstueckNummer child beneath Nummer.
    /// </summary>
    [XmlElement("GB2AV.GrundstueckNummer")] public GB2AVGrundstueckNummer GB2AVGrundstueckNummer { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGrundstueck : GB2AVEigentumsverhaeltnisGrundstueck
{
    [XmlAttribute()] public string TID { get; set; }
    [XmlAttribute()] public string BID { get; set; }
    [XmlAttribute()] public string OPERATION { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtPerson : GB2AVEigentumsverhaeltnisRechtPerson
{
    /// <summary>
    /// Only the identification attributes are added here; the element content comes from the base
    /// class.
    /// </summary>
    [XmlAttribute()] public string TID { get; set; }
    [XmlAttribute()] public string BID { get; set; }
    [XmlAttribute()] public string OPERATION { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGemeinschaftTeilhaber : GB2AVEigentumsverhaeltnisGemeinschaftTeilhaber
{
    [XmlAttribute()] public string TID { get; set; }
    [XmlAttribute()] public string BID { get; set; }
    [XmlAttribute()] public string OPERATION { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtGrundstueck
{
    /// <summary>
    /// The share's numerator and denominator are xs:integer values kept as text, and each stays
    /// null when its element is absent.
    /// </summary>
    [XmlElement(DataType = "integer")] public string AnteilZaehler { get; set; }
    [XmlElement(DataType = "integer")] public string AnteilNenner { get; set; }
    public string Bemerkungen { get; set; }
    /// <summary>
    /// This is a plain bool with no Specified flag. It is always written, as false when unset, and
    /// it reads as false when the element is missing.
    /// </summary>
    public bool SubjektivDinglich { get; set; }
    /// <summary>
    /// Both ends of the right are RoleType references, not nested objects.
    /// </summary>
    public RoleType betroffenesGrundstueck { get; set; }
    public RoleType berechtigtesGrundstueck { get; set; }
    /// <summary>
    /// This class declares its content and its identification attributes together instead of
    /// inheriting the content from a base class.
    /// </summary>
    [XmlAttribute()] public string TID { get; set; }
    [XmlAttribute()] public string BID { get; set; }
    [XmlAttribute()] public string OPERATION { get; set; }
}
