/*
 * Declares the enumerations that XmlSerializer uses for GB2AV data in the INTERLIS 2.2 namespace,
 * and the ILiegenschaft contract for a parcel. A named XmlType ties an enum to a schema type name.
 * AnonymousType ties it to a type defined inline in the schema instead. XmlEnum attributes map the
 * C# identifiers, which cannot contain dots, to the dotted values used in the XML. ILiegenschaft
 * exposes identification, area and type through paired get/set methods, and exposes municipality,
 * number, plans, field names and land-cover shares as properties.
 */
using System;

namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    /// <summary>
    /// The XML type name comes from TypeName, not from the C# enum name, so renaming the enum
    /// leaves the XML unchanged. Liegenschaft and Bergwerk have no XmlEnum and serialize under
    /// their own names. The others carry dots, e.g. SelbstRechtBaurecht is written and read as
    /// "SelbstRecht.Baurecht". XmlSerializer rejects any value not listed here when reading.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "GB2AV.GrundstuecksArtAV", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [global::System.SerializableAttribute()]
    public enum GB2AVGrundstuecksArtAV
    {

        Liegenschaft,

        [global::System.Xml.Serialization.XmlEnumAttribute("SelbstRecht.Baurecht")]
        SelbstRechtBaurecht,

        [global::System.Xml.Serialization.XmlEnumAttribute("SelbstRecht.Quellenrecht")]
        SelbstRechtQuellenrecht,

        [global::System.Xml.Serialization.XmlEnumAttribute("SelbstRecht.Konzessionsrecht")]
        SelbstRechtKonzessionsrecht,

        [global::System.Xml.Serialization.XmlEnumAttribute("SelbstRecht.weitere")]
        SelbstRechtweitere,

        Bergwerk,
    }

    /// <summary>
    /// Only Gebaeude serializes under its own name. Every other member maps to a dotted path of two
    /// or three levels, e.g. humusiertIntensivkulturReben is "humusiert.Intensivkultur.Reben". The
    /// integer values follow declaration order, from Gebaeude = 0.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "GB2AV.BBArt", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [global::System.SerializableAttribute()]
    public enum GB2AVBBArt
    {

        Gebaeude,

        [global::System.Xml.Serialization.XmlEnumAttribute("befestigt.Strasse_Weg")]
        befestigtStrasse_Weg,

        [global::System.Xml.Serialization.XmlEnumAttribute("befestigt.Trottoir")]
        befestigtTrottoir,

        [global::System.Xml.Serialization.XmlEnumAttribute("befestigt.Verkehrsinsel")]
        befestigtVerkehrsinsel,

        [global::System.Xml.Serialization.XmlEnumAttribute("befestigt.Bahn")]
        befestigtBahn,

        [global::System.Xml.Serialization.XmlEnumAttribute("befestigt.Flugplatz")]
        befestigtFlugplatz,

        [global::System.Xml.Serialization.XmlEnumAttribute("befestigt.Wasserbecken")]
        befestigtWasserbecken,

        [global::System.Xml.Serialization.XmlEnumAttribute("befestigt.uebrige_befestigte")]
        befestigtuebrige_befestigte,

        [global::System.Xml.Serialization.XmlEnumAttribute("humusiert.Acker_Wiese_Weide")]
        humusiertAcker_Wiese_Weide,

        [global::System.Xml.Serialization.XmlEnumAttribute("humusiert.Intensivkultur.Reben")]
        humusiertIntensivkulturReben,

        [global::System.Xml.Serialization.XmlEnumAttribute("humusiert.Intensivkultur.uebrige_Intensivkultur")]
        humusiertIntensivkulturuebrige_Intensivkultur,

        [global::System.Xml.Serialization.XmlEnumAttribute("humusiert.Gartenanlage")]
        humusiertGartenanlage,

        [global::System.Xml.Serialization.XmlEnumAttribute("humusiert.Hoch_Flachmoor")]
        humusiertHoch_Flachmoor,

        [global::System.Xml.Serialization.XmlEnumAttribute("humusiert.uebrige_humusierte")]
        humusiertuebrige_humusierte,

        [global::System.Xml.Serialization.XmlEnumAttribute("Gewaesser.stehendes")]
        Gewaesserstehendes,

        [global::System.Xml.Serialization.XmlEnumAttribute("Gewaesser.fliessendes")]
        Gewaesserfliessendes,

        [global::System.Xml.Serialization.XmlEnumAttribute("Gewaesser.Schilfguertel")]
        GewaesserSchilfguertel,

        [global::System.Xml.Serialization.XmlEnumAttribute("bestockt.geschlossener_Wald")]
        bestocktgeschlossener_Wald,

        [global::System.Xml.Serialization.XmlEnumAttribute("bestockt.Wytweide.Wytweide_dicht")]
        bestocktWytweideWytweide_dicht,

        [global::System.Xml.Serialization.XmlEnumAttribute("bestockt.Wytweide.Wytweide_offen")]
        bestocktWytweideWytweide_offen,

        [global::System.Xml.Serialization.XmlEnumAttribute("bestockt.uebrige_bestockte")]
        bestocktuebrige_bestockte,

        [global::System.Xml.Serialization.XmlEnumAttribute("vegetationslos.Fels")]
        vegetationslosFels,

        [global::System.Xml.Serialization.XmlEnumAttribute("vegetationslos.Gletscher_Firn")]
        vegetationslosGletscher_Firn,

        [global::System.Xml.Serialization.XmlEnumAttribute("vegetationslos.Geroell_Sand")]
        vegetationslosGeroell_Sand,

        [global::System.Xml.Serialization.XmlEnumAttribute("vegetationslos.Abbau_Deponie")]
        vegetationslosAbbau_Deponie,

        [global::System.Xml.Serialization.XmlEnumAttribute("vegetationslos.uebrige_vegetationslose")]
        vegetationslosuebrige_vegetationslose,
    }

    /// <summary>
    /// Liegenschaft, Konzession, selbstdauerndesRecht and KantonaleArt serialize under their own
    /// names. The two MitEigAnteil members map to dotted values such as "MitEigAnteil.Stockwerk".
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "GB2AV.GrundstuecksArtGB", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [global::System.SerializableAttribute()]
    public enum GB2AVGrundstuecksArtGB
    {

        Liegenschaft,

        Konzession,

        selbstdauerndesRecht,

        [global::System.Xml.Serialization.XmlEnumAttribute("MitEigAnteil.Stockwerk")]
        MitEigAnteilStockwerk,

        [global::System.Xml.Serialization.XmlEnumAttribute("MitEigAnteil.weitere")]
        MitEigAnteilweitere,

        KantonaleArt,
    }

    /// <summary>
    /// AnonymousType = true means there is no named XML type here: the enum describes the values of
    /// an element defined inline in the schema. The same setting applies to the enums below.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [global::System.SerializableAttribute()]
    public enum GB2AVEigentumsverhaeltnisRechtPersonArt
    {

        AlleinEigentum,

        MitEigentum,

        GesamtEigentum,

        Herrenlos,
    }

    /// <summary>
    /// Only the two exact strings maennlich and weiblich are accepted when reading.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [global::System.SerializableAttribute()]
    public enum GB2AVEigentumsverhaeltnisPersonGeschlecht
    {

        maennlich,

        weiblich,
    }

    /// <summary>
    /// natuerlichePerson is the only member without a dotted value. The Gemeinschaft.* and
    /// juristischePerson.* groups each end with a "weitere" catch-all.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [global::System.SerializableAttribute()]
    public enum GB2AVEigentumsverhaeltnisPersonArt
    {

        [global::System.Xml.Serialization.XmlEnumAttribute("Gemeinschaft.EinfacheGesellschaft")]
        GemeinschaftEinfacheGesellschaft,

        [global::System.Xml.Serialization.XmlEnumAttribute("Gemeinschaft.KollektiveGesellschaft")]
        GemeinschaftKollektiveGesellschaft,

        [global::System.Xml.Serialization.XmlEnumAttribute("Gemeinschaft.Kommanditgesellschaft")]
        GemeinschaftKommanditgesellschaft,

        [global::System.Xml.Serialization.XmlEnumAttribute("Gemeinschaft.Guetergemeinschaft")]
        GemeinschaftGuetergemeinschaft,

        [global::System.Xml.Serialization.XmlEnumAttribute("Gemeinschaft.Erbengemeinschaft")]
        GemeinschaftErbengemeinschaft,

        [global::System.Xml.Serialization.XmlEnumAttribute("Gemeinschaft.weitere")]
        Gemeinschaftweitere,

        natuerlichePerson,

        [global::System.Xml.Serialization.XmlEnumAttribute("juristischePerson.Aktiengesellschaft")]
        juristischePersonAktiengesellschaft,

        [global::System.Xml.Serialization.XmlEnumAttribute("juristischePerson.Kommanditaktiengesellschaft")]
        juristischePersonKommanditaktiengesellschaft,

        [global::System.Xml.Serialization.XmlEnumAttribute("juristischePerson.GmbH")]
        juristischePersonGmbH,

        [global::System.Xml.Serialization.XmlEnumAttribute("juristischePerson.Genossenschaft")]
        juristischePersonGenossenschaft,

        [global::System.Xml.Serialization.XmlEnumAttribute("juristischePerson.Verein")]
        juristischePersonVerein,

        [global::System.Xml.Serialization.XmlEnumAttribute("juristischePerson.Stiftung")]
        juristischePersonStiftung,

        [global::System.Xml.Serialization.XmlEnumAttribute("juristischePerson.weitere")]
        juristischePersonweitere,
    }

    /// <summary>
    /// Same five members as GB2AVMutationstabelleAVBemerkungArt, but it is a separate type. Moving
    /// a value between the two needs a cast or a name lookup, which works because the order
    /// matches: StreitigeGrenze = 0 through andere = 4.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [global::System.SerializableAttribute()]
    public enum GB2AVGrundstuecksbeschriebAVBemerkungArt
    {

        StreitigeGrenze,

        Lagefixpunkt,

        Naturdenkmal,

        eingedoltesGewaesser,

        andere,
    }

    /// <summary>
    /// Declaration order gives Projekt = 0, Normal = 1 and Abschluss = 2; reordering the members
    /// would change these integers but not the XML text.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [global::System.SerializableAttribute()]
    public enum GB2AVMutationstabelleAVMutationIstProjektMutation
    {

        Projekt,

        Normal,

        Abschluss,
    }

    /// <summary>
    /// Serialized by member name: Eingangsmeldung, Eintrag or Abweisung.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [global::System.SerializableAttribute()]
    public enum GB2AVVollzugsgegenstaendeVollzugsgegenstandStatus
    {

        Eingangsmeldung,

        Eintrag,

        Abweisung,
    }

    /// <summary>
    /// Mirrors the remark kinds of the property description enum above, with the same order and the
    /// same names.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.2")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [global::System.SerializableAttribute()]
    public enum GB2AVMutationstabelleAVBemerkungArt
    {

        StreitigeGrenze,

        Lagefixpunkt,

        Naturdenkmal,

        eingedoltesGewaesser,

        andere,
    }

    /// <summary>
    /// Contract for a parcel. TID, number and area are reached through methods rather than
    /// properties, and the area and the AV type are nullable, so an absent value is represented as
    /// null rather than 0 or the first enum member.
    /// </summary>
    public interface ILiegenschaft
    {
        string GetTID();
        /// <summary>
        /// Accepts null, which clears the area rather than setting it to zero.
        /// </summary>
        void SetFlaechenMass(Nullable<double> newValue);

        Nullable<double> GetFlaechenmass();
      
        string GetLiegenschaftNummer();

        string KantonaleUnterArt { get; set; }

        Gemeinde Gemeinde { get; set; }
        
        LetzteVollzogeneMutation letzteVollzogeneMutation { get; set; }

        Nummer Nummer { get; set; }

        GB2AVGBPlan[] GBPlaene { get; set; }

        GB2AVFlurname[] Flurnamen { get; set; }

        GB2AVGrundstuecksbeschriebBodbdAnteil[] BodbdAnteil { get; set; }

        /// <summary>
        /// The bool result reports the outcome of rearranging the land-cover areas.
        /// </summary>
        bool RerangeLandcoversAreas();

        /// <summary>
        /// Null means no AV type is set; a non-null value must be one of the six
        /// GB2AVGrundstuecksArtAV members.
        /// </summary>
        void SetAvGrundstuecksArtAv(Nullable<GB2AVGrundstuecksArtAV> newValue);
        Nullable<GB2AVGrundstuecksArtAV> GetAvGrundstuecksArtAv();
    }
}
