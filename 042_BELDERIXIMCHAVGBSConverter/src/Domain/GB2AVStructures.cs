/*
 * Classes that XmlSerializer maps onto GB2AV structure elements in the INTERLIS 2.2 namespace.
 * Wrapper classes with anonymous types stand for an attribute element. Each holds one property
 * whose element name carries the dotted structure name, which a C# identifier cannot spell. The
 * named structure types (TypeName "GB2AV....") then hold the plain fields as child elements.
 * Reading a value therefore takes two steps, e.g. Gemeinde.GB2AVGemeinde.Name.
 */
namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    using System.Xml.Serialization;

    /// <summary>
    /// Structure attributes of the GB2AV objects. The wrappers (Nummer, Gemeinde, ...) hold the
    /// structure element that the schema puts inside the attribute element.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class Nummer
    {
        /// <summary>
        /// The element name is set explicitly because the property name drops the dot; without it
        /// the serializer would look for an element GB2AVGrundstueckNummer and leave the property
        /// null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.GrundstueckNummer")]
        public GB2AVGrundstueckNummer GB2AVGrundstueckNummer { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class Gemeinde
    {
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Gemeinde")]
        public GB2AVGemeinde GB2AVGemeinde { get; set; }
    }

    /// <summary>
    /// Named structure type; the Gemeinde wrapper holds it, so its element name comes from the
    /// wrapper's XmlElement attribute.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.Gemeinde", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVGemeinde
    {
        public string Name { get; set; }

        /// <summary>
        /// Kept as string because XmlSerializer accepts DataType integer only on string members, as
        /// xs:integer has no size limit; callers must parse the text themselves.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string BFSNr { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class LetzteVollzogeneMutation
    {
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.MutationsNummer")]
        public GB2AVMutationsNummer GB2AVMutationsNummer { get; set; }
    }

    /// <summary>
    /// Same shape as LetzteVollzogeneMutation: both wrap the one GB2AVMutationsNummer type, so
    /// Nummer and NBIdent read alike in either place.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVMutationstabelleAVMutationMutationsNummer
    {
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.MutationsNummer")]
        public GB2AVMutationsNummer GB2AVMutationsNummer { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.MutationsNummer", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVMutationsNummer
    {
        public string Nummer { get; set; }

        public string NBIdent { get; set; }
    }

    /// <summary>
    /// The fields match GB2AVMutationsNummer, but the distinct type name keeps the two apart for
    /// the serializer.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.GBPlan", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVGBPlan
    {
        public string Nummer { get; set; }

        public string NBIdent { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.Flurname", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVFlurname
    {
        public string Name { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.GebaeudeeingangAdresse", Namespace="http://www.interlis.ch/INTERLIS2.2")]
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
        /// The two building identifiers follow the same integer-as-string rule as BFSNr.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string GWR_EGID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string GWR_EDID { get; set; }
    }

    /// <summary>
    /// Area that a property receives from another property (von) in a mutation.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.Mutationstabelle.Abschnitt", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVMutationstabelleAbschnitt
    {
        /// <summary>
        /// Points at the giving property through the Nummer wrapper, so the number sits two levels
        /// down: von.GB2AVGrundstueckNummer.
        /// </summary>
        public Nummer von { get; set; }

        /// <summary>
        /// A double, so a missing element deserializes as 0 rather than null.
        /// </summary>
        public double Flaechenmass { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVEigentumsverhaeltnisGrundstueckNummer
    {
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.GrundstueckNummer")]
        public GB2AVGrundstueckNummer GB2AVGrundstueckNummer { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVEigentumsverhaeltnisRechtPersonBerechtigter : RoleType
    {
    }

    /// <summary>
    /// Empty subclasses: both take REF, EXTREF, BID and ORDER_POS from RoleType and only give the
    /// role its own anonymous element type.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVEigentumsverhaeltnisRechtPersonBetroffenesGrundstueck : RoleType
    {
    }
}
