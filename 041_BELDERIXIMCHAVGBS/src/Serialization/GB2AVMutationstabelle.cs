/*
 * Maps the mutation-table basket for XmlSerializer. Its Items array mixes the mutation's own
 * objects with land-description objects, and each element name chooses the concrete class. Parcel
 * and area records share one layout: area, kind, municipality, last executed mutation, number,
 * plan, field-name and land-cover lists, and correction values. Parcels also list Zugang sections.
 * Municipality and numbers sit in small wrapper classes that add one element level, and each
 * object type gets an anonymous subclass carrying TID, BID and OPERATION.
 */
using System;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.AVGBS.Serialization;

/// <remarks/>
[XmlType(TypeName = "GB2AV.Mutationstabelle", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelle
{
    /// <summary>
    /// The Grundstuecksbeschrieb names map to mutation-table subclasses of the shared
    /// land-description records, so the same content types arrive in this basket with their own
    /// identification attributes.
    /// </summary>
    [XmlElement("GB2AV.Grundstuecksbeschrieb.AVBemerkungGrundstueck", typeof(GB2AVMutationstabelleGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck))]
    [XmlElement("GB2AV.Grundstuecksbeschrieb.Anteil", typeof(GB2AVMutationstabelleGB2AVGrundstuecksbeschriebAnteil))]
    [XmlElement("GB2AV.Grundstuecksbeschrieb.Gebaeude", typeof(GB2AVMutationstabelleGB2AVGrundstuecksbeschriebGebaeude))]
    [XmlElement("GB2AV.Grundstuecksbeschrieb.GrundstueckGebaeude", typeof(GB2AVMutationstabelleGB2AVGrundstuecksbeschriebGrundstueckGebaeude))]
    [XmlElement("GB2AV.Mutationstabelle.AVBemerkung", typeof(GB2AVMutationstabelleGB2AVMutationstabelleAVBemerkung))]
    [XmlElement("GB2AV.Mutationstabelle.AVMutation", typeof(GB2AVMutationstabelleGB2AVMutationstabelleAVMutation))]
    [XmlElement("GB2AV.Mutationstabelle.AVMutationBetroffeneGrundstuecke", typeof(GB2AVMutationstabelleGB2AVMutationstabelleAVMutationBetroffeneGrundstuecke))]
    [XmlElement("GB2AV.Mutationstabelle.AVMutationsAnnulation", typeof(GB2AVMutationstabelleGB2AVMutationstabelleAVMutationsAnnulation))]
    [XmlElement("GB2AV.Mutationstabelle.Flaeche", typeof(GB2AVMutationstabelleGB2AVMutationstabelleFlaeche))]
    [XmlElement("GB2AV.Mutationstabelle.Liegenschaft", typeof(GB2AVMutationstabelleGB2AVMutationstabelleLiegenschaft))]
    public object[] Items { get; set; }
    /// <summary>
    /// Basket attributes, omitted on write when null.
    /// </summary>
    [XmlAttribute()] public string BID { get; set; }
    [XmlAttribute()] public string TOPICS { get; set; }
    [XmlAttribute()] public string KIND { get; set; }
    [XmlAttribute()] public string STARTSTATE { get; set; }
    [XmlAttribute()] public string ENDSTATE { get; set; }
}

/// <remarks/>
[XmlType(TypeName = "GB2AV.Mutationstabelle.Liegenschaft", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleLiegenschaft
{
    public double Flaechenmass { get; set; }
    /// <summary>
    /// Flaechenmass is written only when this flag is true. GrundstueckArt, Korrektur and
    /// korrigiertesFlaechenmass below follow the same pairing.
    /// </summary>
    [XmlIgnore()] public bool FlaechenmassSpecified { get; set; }
    public GB2AVGrundstuecksArtAV GrundstueckArt { get; set; }
    [XmlIgnore()] public bool GrundstueckArtSpecified { get; set; }
    public string KantonaleUnterArt { get; set; }
    /// <summary>
    /// Municipality, last executed mutation and number each sit one wrapper element deeper, as
    /// GB2AV.Gemeinde, GB2AV.MutationsNummer and GB2AV.GrundstueckNummer children.
    /// </summary>
    public GB2AVMutationstabelleLiegenschaftGemeinde Gemeinde { get; set; }
    public GB2AVMutationstabelleLiegenschaftLetzteVollzogeneMutation letzteVollzogeneMutation { get; set; }
    public GB2AVMutationstabelleLiegenschaftNummer Nummer { get; set; }
    /// <summary>
    /// Each list is a wrapper named after the property with one child per entry; a null array omits
    /// the wrapper, and null entries are not written as nil.
    /// </summary>
    [XmlArrayItem(IsNullable = false)] public GB2AVGBPlan[] GBPlaene { get; set; }
    [XmlArrayItem(IsNullable = false)] public GB2AVFlurname[] Flurnamen { get; set; }
    [XmlArrayItem(IsNullable = false)] public GB2AVGrundstuecksbeschriebBodbdAnteil[] BodbdAnteil { get; set; }
    public double Korrektur { get; set; }
    [XmlIgnore()] public bool KorrekturSpecified { get; set; }
    /// <summary>
    /// No code here derives the corrected area from Flaechenmass and Korrektur, so a writer must
    /// set each value and its flag. For example, setting korrigiertesFlaechenmass to 512.5 without
    /// korrigiertesFlaechenmassSpecified writes nothing.
    /// </summary>
    public double korrigiertesFlaechenmass { get; set; }
    [XmlIgnore()] public bool korrigiertesFlaechenmassSpecified { get; set; }
    /// <summary>
    /// Each Zugang entry holds a parcel number under von and an area. The Flaeche record below has
    /// the same members as this one except this list.
    /// </summary>
    [XmlArrayItem(IsNullable = false)] public GB2AVMutationstabelleAbschnitt[] Zugang { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleGB2AVMutationstabelleLiegenschaft : GB2AVMutationstabelleLiegenschaft
{
    /// <summary>
    /// The Liegenschaft element name in the basket's Items array maps to this class, which adds the
    /// identification attributes to a parcel.
    /// </summary>
    [XmlAttribute()] public string TID { get; set; }
    [XmlAttribute()] public string BID { get; set; }
    [XmlAttribute()] public string OPERATION { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleLiegenschaftGemeinde
{
    /// <summary>
    /// If this wrapper is set but its inner value is null, the serializer writes an empty Gemeinde
    /// element.
    /// </summary>
    [XmlElement("GB2AV.Gemeinde")] public GB2AVGemeinde GB2AVGemeinde { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleLiegenschaftLetzteVollzogeneMutation
{
    /// <summary>
    /// Same one-level wrapper, here for the last executed mutation's number.
    /// </summary>
    [XmlElement("GB2AV.MutationsNummer")] public GB2AVMutationsNummer GB2AVMutationsNummer { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleLiegenschaftNummer
{
    [XmlElement("GB2AV.GrundstueckNummer")] public GB2AVGrundstueckNummer GB2AVGrundstueckNummer { get; set; }
}

/// <remarks/>
[XmlType(TypeName = "GB2AV.Mutationstabelle.Flaeche", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleFlaeche
{
    /// <summary>
    /// Repeats the parcel record's optional-value pattern: each double and the enum are gated by
    /// their own Specified flag.
    /// </summary>
    public double Flaechenmass { get; set; }
    [XmlIgnore()] public bool FlaechenmassSpecified { get; set; }
    public GB2AVGrundstuecksArtAV GrundstueckArt { get; set; }
    [XmlIgnore()] public bool GrundstueckArtSpecified { get; set; }
    public string KantonaleUnterArt { get; set; }
    /// <summary>
    /// These wrapper classes are separate from the parcel's but have the same shape, so values
    /// cannot be moved between the two records without copying the inner object.
    /// </summary>
    public GB2AVMutationstabelleFlaecheGemeinde Gemeinde { get; set; }
    public GB2AVMutationstabelleFlaecheLetzteVollzogeneMutation letzteVollzogeneMutation { get; set; }
    public GB2AVMutationstabelleFlaecheNummer Nummer { get; set; }
    [XmlArrayItem(IsNullable = false)] public GB2AVGBPlan[] GBPlaene { get; set; }
    [XmlArrayItem(IsNullable = false)] public GB2AVFlurname[] Flurnamen { get; set; }
    [XmlArrayItem(IsNullable = false)] public GB2AVGrundstuecksbeschriebBodbdAnteil[] BodbdAnteil { get; set; }
    public double Korrektur { get; set; }
    [XmlIgnore()] public bool KorrekturSpecified { get; set; }
    public double korrigiertesFlaechenmass { get; set; }
    [XmlIgnore()] public bool korrigiertesFlaechenmassSpecified { get; set; }

}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleGB2AVMutationstabelleFlaeche : GB2AVMutationstabelleFlaeche
{
    /// <summary>
    /// Identification attributes for an area object listed under GB2AV.Mutationstabelle.Flaeche.
    /// </summary>
    [XmlAttribute()] public string TID { get; set; }
    [XmlAttribute()] public string BID { get; set; }
    [XmlAttribute()] public string OPERATION { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleFlaecheGemeinde
{
    [XmlElement("GB2AV.Gemeinde")] public GB2AVGemeinde GB2AVGemeinde { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleFlaecheLetzteVollzogeneMutation
{
    [XmlElement("GB2AV.MutationsNummer")] public GB2AVMutationsNummer GB2AVMutationsNummer { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleFlaecheNummer
{
    [XmlElement("GB2AV.GrundstueckNummer")] public GB2AVGrundstueckNummer GB2AVGrundstueckNummer { get; set; }
}

/// <remarks/>
[XmlType(TypeName = "GB2AV.Mutationstabelle.Abschnitt", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleAbschnitt
{
    /// <summary>
    /// von wraps the parcel number. Flaechenmass has no Specified flag, so every Abschnitt writes
    /// an area, 0 when unset.
    /// </summary>
    public GB2AVMutationstabelleAbschnittVon von { get; set; }
    public double Flaechenmass { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleAbschnittVon
{
    [XmlElement("GB2AV.GrundstueckNummer")] public GB2AVGrundstueckNummer GB2AVGrundstueckNummer { get; set; }
}

/// <remarks/>
[XmlType(TypeName = "GB2AV.Mutationstabelle.AVBemerkung", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleAVBemerkung
{
    /// <summary>
    /// Art has no Specified flag, so it is always written, with value 0 when unset; AndereArt and
    /// Bemerkung are left out when null.
    /// </summary>
    public GB2AVMutationstabelleAVBemerkungArt Art { get; set; }
    public string AndereArt { get; set; }
    public string Bemerkung { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleGB2AVMutationstabelleAVBemerkung : GB2AVMutationstabelleAVBemerkung
{
    /// <summary>
    /// Identification attributes for a remark object.
    /// </summary>
    [XmlAttribute()] public string TID { get; set; }
    [XmlAttribute()] public string BID { get; set; }
    [XmlAttribute()] public string OPERATION { get; set; }
}

/// <remarks/>
[XmlType(TypeName = "GB2AV.Mutationstabelle.AVMutation", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleAVMutation
{
    /// <summary>
    /// EndeTechnBereit is a plain string, so the serializer applies no format to it.
    /// </summary>
    public string Beschrieb { get; set; }
    public string DateinamePlan { get; set; }
    public string EndeTechnBereit { get; set; }
    /// <summary>
    /// istProjektMutation and MutationsNummer are wrapper types. geloeschteGrundstuecke lists
    /// parcel numbers in a wrapper named after the property.
    /// </summary>
    public GB2AVMutationstabelleAVMutationIstProjektMutation istProjektMutation { get; set; }
    public GB2AVMutationstabelleAVMutationMutationsNummer MutationsNummer { get; set; }
    [XmlArrayItem(IsNullable = false)] public GB2AVGrundstueckNummer[] geloeschteGrundstuecke { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleGB2AVMutationstabelleAVMutation : GB2AVMutationstabelleAVMutation
{
    /// <summary>
    /// Identification attributes added to the mutation's content.
    /// </summary>
    [XmlAttribute()] public string TID { get; set; }
    [XmlAttribute()] public string BID { get; set; }
    [XmlAttribute()] public string OPERATION { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleAVMutationMutationsNummer
{
    [XmlElement("GB2AV.MutationsNummer")] public GB2AVMutationsNummer GB2AVMutationsNummer { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleGB2AVMutationstabelleAVMutationsAnnulation
{
    /// <summary>
    /// The annulation has no separate content base class: its mutation number, remarks and
    /// identification attributes are declared together.
    /// </summary>
    public GB2AVMutationstabelleAVMutationsAnnulationMutationsNummer MutationsNummer { get; set; }
    public string Bemerkungen { get; set; }
    [XmlAttribute()] public string TID { get; set; }
    [XmlAttribute()] public string BID { get; set; }
    [XmlAttribute()] public string OPERATION { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleAVMutationsAnnulationMutationsNummer
{
    [XmlElement("GB2AV.MutationsNummer")] public GB2AVMutationsNummer GB2AVMutationsNummer { get; set; }
}

/// <remarks/>
[XmlType(TypeName = "GB2AV.Mutationstabelle.AVMutationBetroffeneGrundstuecke", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleAVMutationBetroffeneGrundstuecke
{
    /// <summary>
    /// Each instance pairs exactly one mutation reference with one parcel reference, so a mutation
    /// that touches three parcels needs three of these objects.
    /// </summary>
    public RoleType AVMutation { get; set; }
    public RoleType betroffeneGrundstuecke { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleGB2AVMutationstabelleAVMutationBetroffeneGrundstuecke : GB2AVMutationstabelleAVMutationBetroffeneGrundstuecke
{
    /// <summary>
    /// Identification attributes for one mutation-to-parcel link.
    /// </summary>
    [XmlAttribute()] public string TID { get; set; }
    [XmlAttribute()] public string BID { get; set; }
    [XmlAttribute()] public string OPERATION { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleGB2AVGrundstuecksbeschriebGebaeude : GB2AVGrundstuecksbeschriebGebaeude
{
    /// <summary>
    /// Mutation-table variant of the shared building record: the content comes from
    /// GB2AVGrundstuecksbeschriebGebaeude, and only the identification attributes are added.
    /// </summary>
    [XmlAttribute()] public string TID { get; set; }
    [XmlAttribute()] public string BID { get; set; }
    [XmlAttribute()] public string OPERATION { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleGB2AVGrundstuecksbeschriebGrundstueckGebaeude : GB2AVGrundstuecksbeschriebGrundstueckGebaeude
{
    /// <summary>
    /// Same pattern for the parcel-building link record.
    /// </summary>
    [XmlAttribute()] public string TID { get; set; }
    [XmlAttribute()] public string BID { get; set; }
    [XmlAttribute()] public string OPERATION { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleGB2AVGrundstuecksbeschriebAnteil : GB2AVGrundstuecksbeschriebAnteil
{
    /// <summary>
    /// Same pattern for the area-share record.
    /// </summary>
    [XmlAttribute()] public string TID { get; set; }
    [XmlAttribute()] public string BID { get; set; }
    [XmlAttribute()] public string OPERATION { get; set; }
}

/// <remarks/>
[XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
public class GB2AVMutationstabelleGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck : GB2AVGrundstuecksbeschriebAVBemerkungGrundstueck
{
    /// <summary>
    /// Same pattern for the remark-to-parcel link record.
    /// </summary>
    [XmlAttribute()] public string TID { get; set; }
    [XmlAttribute()] public string BID { get; set; }
    [XmlAttribute()] public string OPERATION { get; set; }
}

