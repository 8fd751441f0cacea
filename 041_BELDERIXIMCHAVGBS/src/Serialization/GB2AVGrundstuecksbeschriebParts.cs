/*
 * Declares the content records of the land-description objects for XmlSerializer: buildings,
 * parcel-building links, area shares, remark links, land-cover shares and entrance addresses. They
 * hold element content only; the mutation-table subclasses derive from them and add the
 * identification attributes. Links to other objects are RoleType references, and address lists are
 * wrapped arrays.
 */
using System;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.AVGBS.Serialization;

/// <remarks/>
[XmlType(TypeName = "GB2AV.Grundstuecksbeschrieb.Gebaeude", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVGrundstuecksbeschriebGebaeude
{
    [XmlElement(DataType = "integer")] public string GWR_EGID { get; set; }
    /// <summary>
    /// These bools and the double below have no Specified flag. They are always written, and they
    /// read back as false or 0 when their elements are missing.
    /// </summary>
    public bool istProjektiert { get; set; }
    public bool istUnterirdisch { get; set; }
    public string Nummer { get; set; }
    public string Gebaeudeart { get; set; }
    public string GebaeudeartCode { get; set; }
    public double Flaechenmass { get; set; }
    /// <summary>
    /// Written as an Adresse wrapper with one child per entry; a null array leaves out the wrapper.
    /// IsNullable false keeps null entries from being written as nil elements.
    /// </summary>
    [XmlArrayItem(IsNullable = false)] public GB2AVGebaeudeeingangAdresse[] Adresse { get; set; }
}

/// <remarks/>
[XmlType(TypeName = "GB2AV.Grundstuecksbeschrieb.GrundstueckGebaeude", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVGrundstuecksbeschriebGrundstueckGebaeude
{
    public RoleType Grundstueck { get; set; }
    public RoleType Gebaeude { get; set; }
    public double Flaechenmass { get; set; }
}

/// <remarks/>
[XmlType(TypeName = "GB2AV.Grundstuecksbeschrieb.Anteil", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVGrundstuecksbeschriebAnteil
{
    public RoleType flaeche { get; set; }
    public RoleType liegt_auf { get; set; }
    public double Flaechenmass { get; set; }
    /// <summary>
    /// This area is optional, unlike the building area. It is written only while the flag is true,
    /// and reading the element sets the flag.
    /// </summary>
    [XmlIgnore()] public bool FlaechenmassSpecified { get; set; }
}

/// <remarks/>
[XmlType(TypeName = "GB2AV.Grundstuecksbeschrieb.AVBemerkungGrundstueck", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVGrundstuecksbeschriebAVBemerkungGrundstueck
{
    public RoleType AVBemerkung { get; set; }
    public RoleType Grundstueck { get; set; }
}

/// <remarks/>
[XmlType(TypeName = "GB2AV.Grundstuecksbeschrieb.BodbdAnteil", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVGrundstuecksbeschriebBodbdAnteil
{
    /// <summary>
    /// Art and Flaechenmass have no Specified flags, so both are always written, with Art at its
    /// zero value and the area at 0 when unset.
    /// </summary>
    public GB2AVBBArt Art { get; set; }
    public double Flaechenmass { get; set; }
    public string ArtBezeichnung { get; set; }
}

/// <remarks/>
[XmlType(TypeName = "GB2AV.GebaeudeeingangAdresse", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVGebaeudeeingangAdresse
{
    public string Strasse { get; set; }
    public string Hausnummer { get; set; }
    public string GebaeudeBezeichnung { get; set; }
    public string BenanntesGebiet { get; set; }
    public string PLZ { get; set; }
    public string PlzZusatzziffern { get; set; }
    public string Ortschaft { get; set; }
    /// <summary>
    /// The building and entrance identifiers are xs:integer values kept as text, so absent values
    /// stay null.
    /// </summary>
    [XmlElement(DataType = "integer")] public string GWR_EGID { get; set; }
    [XmlElement(DataType = "integer")] public string GWR_EDID { get; set; }
}
