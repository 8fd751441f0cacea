namespace BELDERIX.IM.CH.AVGBS.Serialization
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public enum GB2AVEigentumsverhaeltnisPersonGeschlecht {
        
        /// <remarks/>
        maennlich,
        
        /// <remarks/>
        weiblich,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("GB2AV.BBArt", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public enum GB2AVBBArt {
        
        /// <remarks/>
        Gebaeude,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("befestigt.Strasse_Weg")]
        befestigtStrasse_Weg,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("befestigt.Trottoir")]
        befestigtTrottoir,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("befestigt.Verkehrsinsel")]
        befestigtVerkehrsinsel,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("befestigt.Bahn")]
        befestigtBahn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("befestigt.Flugplatz")]
        befestigtFlugplatz,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("befestigt.Wasserbecken")]
        befestigtWasserbecken,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("befestigt.uebrige_befestigte")]
        befestigtuebrige_befestigte,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("humusiert.Acker_Wiese_Weide")]
        humusiertAcker_Wiese_Weide,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("humusiert.Intensivkultur.Reben")]
        humusiertIntensivkulturReben,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("humusiert.Intensivkultur.uebrige_Intensivkultur")]
        humusiertIntensivkulturuebrige_Intensivkultur,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("humusiert.Gartenanlage")]
        humusiertGartenanlage,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("humusiert.Hoch_Flachmoor")]
        humusiertHoch_Flachmoor,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("humusiert.uebrige_humusierte")]
        humusiertuebrige_humusierte,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Gewaesser.stehendes")]
        Gewaesserstehendes,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Gewaesser.fliessendes")]
        Gewaesserfliessendes,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Gewaesser.Schilfguertel")]
        GewaesserSchilfguertel,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("bestockt.geschlossener_Wald")]
        bestocktgeschlossener_Wald,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("bestockt.Wytweide.Wytweide_dicht")]
        bestocktWytweideWytweide_dicht,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("bestockt.Wytweide.Wytweide_offen")]
        bestocktWytweideWytweide_offen,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("bestockt.uebrige_bestockte")]
        bestocktuebrige_bestockte,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("vegetationslos.Fels")]
        vegetationslosFels,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("vegetationslos.Gletscher_Firn")]
        vegetationslosGletscher_Firn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("vegetationslos.Geroell_Sand")]
        vegetationslosGeroell_Sand,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("vegetationslos.Abbau_Deponie")]
        vegetationslosAbbau_Deponie,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("vegetationslos.uebrige_vegetationslose")]
        vegetationslosuebrige_vegetationslose,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public enum GB2AVGrundstuecksbeschriebAVBemerkungArt {
        
        /// <remarks/>
        StreitigeGrenze,
        
        /// <remarks/>
        Lagefixpunkt,
        
        /// <remarks/>
        Naturdenkmal,
        
        /// <remarks/>
        eingedoltesGewaesser,
        
        /// <remarks/>
        andere,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public enum GB2AVMutationstabelleAVMutationIstProjektMutation {
        
        /// <remarks/>
        Projekt,
        
        /// <remarks/>
        Normal,
        
        /// <remarks/>
        Abschluss,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public enum GB2AVMutationstabelleAVBemerkungArt {
        
        /// <remarks/>
        StreitigeGrenze,
        
        /// <remarks/>
        Lagefixpunkt,
        
        /// <remarks/>
        Naturdenkmal,
        
        /// <remarks/>
        eingedoltesGewaesser,
        
        /// <remarks/>
        andere,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public enum GB2AVEigentumsverhaeltnisPersonArt {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Gemeinschaft.EinfacheGesellschaft")]
        GemeinschaftEinfacheGesellschaft,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Gemeinschaft.KollektiveGesellschaft")]
        GemeinschaftKollektiveGesellschaft,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Gemeinschaft.Kommanditgesellschaft")]
        GemeinschaftKommanditgesellschaft,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Gemeinschaft.Guetergemeinschaft")]
        GemeinschaftGuetergemeinschaft,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Gemeinschaft.Erbengemeinschaft")]
        GemeinschaftErbengemeinschaft,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Gemeinschaft.weitere")]
        Gemeinschaftweitere,
        
        /// <remarks/>
        natuerlichePerson,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("juristischePerson.Aktiengesellschaft")]
        juristischePersonAktiengesellschaft,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("juristischePerson.Kommanditaktiengesellschaft")]
        juristischePersonKommanditaktiengesellschaft,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("juristischePerson.GmbH")]
        juristischePersonGmbH,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("juristischePerson.Genossenschaft")]
        juristischePersonGenossenschaft,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("juristischePerson.Verein")]
        juristischePersonVerein,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("juristischePerson.Stiftung")]
        juristischePersonStiftung,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("juristischePerson.weitere")]
        juristischePersonweitere,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public enum GB2AVVollzugsgegenstaendeVollzugsgegenstandStatus {
        
        /// <remarks/>
        Eingangsmeldung,
        
        /// <remarks/>
        Eintrag,
        
        /// <remarks/>
        Abweisung,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.GrundstuecksArtGB", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public enum GB2AVGrundstuecksArtGB {
        
        /// <remarks/>
        Liegenschaft,
        
        /// <remarks/>
        Konzession,
        
        /// <remarks/>
        selbstdauerndesRecht,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MitEigAnteil.Stockwerk")]
        MitEigAnteilStockwerk,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("MitEigAnteil.weitere")]
        MitEigAnteilweitere,
        
        /// <remarks/>
        KantonaleArt,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.GrundstuecksArtAV", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public enum GB2AVGrundstuecksArtAV {
        
        /// <remarks/>
        Liegenschaft,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SelbstRecht.Baurecht")]
        SelbstRechtBaurecht,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SelbstRecht.Quellenrecht")]
        SelbstRechtQuellenrecht,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SelbstRecht.Konzessionsrecht")]
        SelbstRechtKonzessionsrecht,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SelbstRecht.weitere")]
        SelbstRechtweitere,
        
        /// <remarks/>
        Bergwerk,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public enum GB2AVEigentumsverhaeltnisRechtPersonArt {
        
        /// <remarks/>
        AlleinEigentum,
        
        /// <remarks/>
        MitEigentum,
        
        /// <remarks/>
        GesamtEigentum,
        
        /// <remarks/>
        Herrenlos,
    }
}
