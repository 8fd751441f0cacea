/*
 * Gives the converter's domain types their identification attributes for XmlSerializer. Most
 * classes derive from a content record and add only TID, BID and OPERATION. A few stand alone and
 * map only those attributes, and the parcel-building link declares its content itself. Each class
 * is marked IIdentification, except the two remark classes, which use IAVBemerkung. Most use an
 * anonymous XmlType, so they serve as element types instead of named schema types.
 */
namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    using System.Xml.Serialization;

    // Objects of the baskets: the schema type of each object plus its identification (TID, BID,
    // OPERATION), as the elements of the data section carry them.

    /// <summary>
    /// Identification of a property; GetTID reads it from here.
    /// </summary>
    public partial class GB2AVGrundstuecksbeschriebLiegenschaft
    {
        /// <summary>
        /// Because the class is partial, this declaration adds the three attributes to its other
        /// members, and the derived Liegenschaft class below inherits them instead of declaring its
        /// own.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERATION { get; set; }
    }

    /// <summary>
    /// The class has no members of its own; TID, BID and OPERATION come from the partial base.
    /// Serializable only marks the type for runtime serializers and has no effect on XmlSerializer.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebLiegenschaft : GB2AVGrundstuecksbeschriebLiegenschaft, IIdentification
    {
    }

    /// <summary>
    /// Adds the identification attributes to the area record. XmlSerializer writes them on the
    /// element, and inherited members become child elements.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebFlaeche : GB2AVGrundstuecksbeschriebFlaeche, IIdentification
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERATION { get; set; }
    }

    /// <summary>
    /// Same pattern for the building record.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude : GB2AVGrundstuecksbeschriebGebaeude, IIdentification
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERATION { get; set; }
    }

    /// <summary>
    /// Same pattern for the area-share record.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAnteil : GB2AVGrundstuecksbeschriebAnteil, IIdentification
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERATION { get; set; }
    }

    /// <summary>
    /// This class carries the same three attributes but is marked with IAVBemerkung instead of
    /// IIdentification, as is the mutation-table remark below.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkung : GB2AVGrundstuecksbeschriebAVBemerkung, IAVBemerkung
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERATION { get; set; }
    }

    /// <summary>
    /// Content record pairing two RoleType references. Its TypeName maps it to the named schema
    /// type instead of an anonymous one, so the derived class below supplies only the
    /// identification.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.Grundstuecksbeschrieb.AVBemerkungGrundstueck", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVGrundstuecksbeschriebAVBemerkungGrundstueck
    {
        public RoleType AVBemerkung { get; set; }

        public RoleType Grundstueck { get; set; }
    }

    /// <summary>
    /// Identification attributes for the remark-to-parcel link, taken over unchanged from the
    /// pattern above.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck : GB2AVGrundstuecksbeschriebAVBemerkungGrundstueck, IIdentification
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERATION { get; set; }
    }

    /// <summary>
    /// This class has no base record. It declares the two references and the area itself, and
    /// Flaechenmass has no Specified flag, so it is always written, 0 when unset.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude : IIdentification
    {
        public RoleType Grundstueck { get; set; }

        public RoleType Gebaeude { get; set; }

        public double Flaechenmass { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERATION { get; set; }
    }

    /// <summary>
    /// Parcel variant from the mutation table, adding the identification to its content record.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVMutationstabelleGB2AVMutationstabelleLiegenschaft : GB2AVMutationstabelleLiegenschaft, IIdentification
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERATION { get; set; }
    }

    /// <summary>
    /// Area variant from the mutation table, same pattern as the parcel.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVMutationstabelleGB2AVMutationstabelleFlaeche : GB2AVMutationstabelleFlaeche, IIdentification
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERATION { get; set; }
    }

    /// <summary>
    /// Second remark class, again marked IAVBemerkung instead of IIdentification.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVMutationstabelleGB2AVMutationstabelleAVBemerkung : GB2AVMutationstabelleAVBemerkung, IAVBemerkung
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERATION { get; set; }
    }

    /// <summary>
    /// Adds the identification attributes to the mutation record.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVMutationstabelleGB2AVMutationstabelleAVMutation : GB2AVMutationstabelleAVMutation, IIdentification
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERATION { get; set; }
    }

    /// <summary>
    /// Named-type content record for the mutation-to-parcel link, holding one RoleType for each
    /// end.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.Mutationstabelle.AVMutationBetroffeneGrundstuecke", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVMutationstabelleAVMutationBetroffeneGrundstuecke
    {
        public RoleType AVMutation { get; set; }

        public RoleType betroffeneGrundstuecke { get; set; }
    }

    /// <summary>
    /// Each instance links one mutation to one parcel and adds the identification attributes.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVMutationstabelleGB2AVMutationstabelleAVMutationBetroffeneGrundstuecke : GB2AVMutationstabelleAVMutationBetroffeneGrundstuecke, IIdentification
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERATION { get; set; }
    }

    /// <summary>
    /// Only the identification attributes are mapped here. When reading, XmlSerializer skips any
    /// child elements of the object because no member matches them.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVMutationstabelleGB2AVMutationstabelleAVMutationsAnnulation : IIdentification
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERATION { get; set; }
    }

    /// <summary>
    /// Same pattern for the person record of the ownership basket.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisPerson : GB2AVEigentumsverhaeltnisPerson, IIdentification
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERATION { get; set; }
    }

    /// <summary>
    /// Same pattern for the ownership basket's parcel record.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGrundstueck : GB2AVEigentumsverhaeltnisGrundstueck, IIdentification
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERATION { get; set; }
    }

    /// <summary>
    /// Same pattern for the person right record.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtPerson : GB2AVEigentumsverhaeltnisRechtPerson, IIdentification
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERATION { get; set; }
    }

    /// <summary>
    /// Like the annulation above, this class maps only the three attributes, so child elements are
    /// skipped on read.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtGrundstueck : IIdentification
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERATION { get; set; }
    }

    /// <summary>
    /// Identification-only class for the community member object, with the same read behaviour as
    /// above.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGemeinschaftTeilhaber : IIdentification
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERATION { get; set; }
    }

    /// <summary>
    /// Identification-only class for the execution item; its status and entries are not mapped in
    /// this namespace.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVVollzugsgegenstaendeGB2AVVollzugsgegenstaendeVollzugsgegenstand : IIdentification
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERATION { get; set; }
    }
}
