// The enumerations of the VSA-KEK 2020 / SIA405 Abwasser 2020 transfer that the model classes name and that no
// other model file holds (the xsd.exe output they belong to is not shipped): one member per INTERLIS value.
namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleWBW_Bauart {
        
        andere,
        
        Feldmauerwerk,
        
        Fertigteil,
        
        Ortsbeton,
        
        Spritzbeton,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleZugaenglichkeit {
        
        ueberdeckt,
        
        unbekannt,
        
        unzugaenglich,
        
        zugaenglich,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinstiegshilfeArt {
        
        andere,
        
        Leiter,
        
        Leiter_fest,
        
        Steigeisen,
        
        Treppe,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinstiegshilfeInstandstellung {
        
        nicht_notwendig,
        
        notwendig,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungInnenschutz {
        
        andere,
        
        Beschichtung,
        
        Kanalklinkerauskleidung,
        
        Keramikauskleidung,
        
        keiner,
        
        Kunststoffauskleidung,
        
        Steinzeugauskleidung,
        
        unbekannt,
        
        Zementmoertelauskleidung,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungLagebestimmung {
        
        genau,
        
        unbekannt,
        
        ungenau,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungLeckschutz {
        
        keiner,
        
        unbekannt,
        
        vorhanden,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungMaterial {
        
        andere,
        
        Asbestzement,
        
        Beton_Normalbeton,
        
        Beton_Ortsbeton,
        
        Beton_Pressrohrbeton,
        
        Beton_Spezialbeton,
        
        Beton_unbekannt,
        
        Faserzement,
        
        Gebrannte_Steine,
        
        Guss_duktil,
        
        Guss_Grauguss,
        
        Kunststoff_Epoxydharz,
        
        Kunststoff_Hartpolyethylen,
        
        Kunststoff_Polyester_GUP,
        
        Kunststoff_Polyethylen,
        
        Kunststoff_Polypropylen,
        
        Kunststoff_Polyvinilchlorid,
        
        Kunststoff_unbekannt,
        
        Stahl,
        
        Stahl_rostfrei,
        
        Steinzeug,
        
        Ton,
        
        unbekannt,
        
        Zement,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungReliner_Art {
        
        andere,
        
        Close_Fit_Relining,
        
        Kurzrohrrelining,
        
        Partieller_Liner,
        
        Rohrstrangrelining,
        
        Schlauchrelining,
        
        unbekannt,
        
        Wickelrohrrelining,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungReliner_Bautechnik {
        
        andere,
        
        Spiralrohr,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungReliner_Material {
        
        andere,
        
        Epoxidharz_Glasfaserlaminat,
        
        Epoxidharz_Kunststofffilz,
        
        GUP_Rohr,
        
        HDPE,
        
        Polyesterharz_Glasfaserlaminat,
        
        Polyesterharz_Kunststofffilz,
        
        Polypropylen,
        
        Polyvinilchlorid,
        
        unbekannt,
        
        Vinylesterharz_Glasfaserlaminat,
        
        Vinylesterharz_Kunststofffilz,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungspunktAuslaufform {
        
        abgerundet,
        
        andere,
        
        blendenfoermig,
        
        keine_Querschnittsaenderung,
        
        scharfkantig,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungspunktHoehengenauigkeit {
        
        groesser_6cm,
        
        plusminus_1cm,
        
        plusminus_3cm,
        
        plusminus_6cm,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungspunktRohrverschluss_Kappe {
        
        nicht_verschlossen,
        
        unbekannt,
        
        verschlossen,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalBaulicherZustand {
        
        unbekannt,
        
        Z0,
        
        Z1,
        
        Z2,
        
        Z3,
        
        Z4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalBettung_Umhuellung {
        
        andere_flach,
        
        andere_steif,
        
        Betonsattel,
        
        Bettung_Beton,
        
        in_Kanal_aufgehaengt,
        
        Kies,
        
        Sand,
        
        Schotter,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalFinanzierung {
        
        oeffentlich,
        
        privat,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalFunktionHierarchisch {
        
        PAA_andere,
        
        PAA_Gewaesser,
        
        PAA_Hauptsammelkanal,
        
        PAA_Hauptsammelkanal_regional,
        
        PAA_Liegenschaftsentwaesserung,
        
        PAA_Sammelkanal,
        
        PAA_Sanierungsleitung,
        
        PAA_Strassenentwaesserung,
        
        PAA_unbekannt,
        
        SAA_andere,
        
        SAA_Gewaesser,
        
        SAA_Hauptsammelkanal,
        
        SAA_Hauptsammelkanal_regional,
        
        SAA_Liegenschaftsentwaesserung,
        
        SAA_Sammelkanal,
        
        SAA_Sanierungsleitung,
        
        SAA_Strassenentwaesserung,
        
        SAA_unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalFunktionHydraulisch {
        
        andere,
        
        Drainagetransportleitung,
        
        Drosselleitung,
        
        Duekerleitung,
        
        Freispiegelleitung,
        
        Pumpendruckleitung,
        
        Sickerleitung,
        
        Speicherleitung,
        
        Speicherleitung_Fuellung,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalFunktionMelioration {
        
        Hauptleitung,
        
        Sammelleitung,
        
        Saugleitung,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalNutzungsart_Ist {
        
        andere,
        
        Bachwasser,
        
        entlastetes_Mischabwasser,
        
        Industrieabwasser,
        
        Mischabwasser,
        
        Regenabwasser,
        
        Reinabwasser,
        
        Schmutzabwasser,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalNutzungsart_geplant {
        
        andere,
        
        Bachwasser,
        
        entlastetes_Mischabwasser,
        
        Industrieabwasser,
        
        Mischabwasser,
        
        Regenabwasser,
        
        Reinabwasser,
        
        Schmutzabwasser,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalSanierungsbedarf {
        
        dringend,
        
        keiner,
        
        kurzfristig,
        
        langfristig,
        
        mittelfristig,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalSickerung {
        
        andere,
        
        keine,
        
        unbekannt,
        
        vorhanden,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalVerbindungsart {
        
        andere,
        
        Elektroschweissmuffen,
        
        Flachmuffen,
        
        Flansch,
        
        Glockenmuffen,
        
        Kupplung,
        
        Schraubmuffen,
        
        spiegelgeschweisst,
        
        Spitzmuffen,
        
        Steckmuffen,
        
        Ueberschiebmuffen,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalWBW_Bauart {
        
        andere,
        
        Feldmauerwerk,
        
        Fertigteil,
        
        Ortsbeton,
        
        Spritzbeton,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalZugaenglichkeit {
        
        ueberdeckt,
        
        unbekannt,
        
        unzugaenglich,
        
        zugaenglich,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtAmphibienausstieg {
        
        andere,
        
        keiner,
        
        unbekannt,
        
        vorhanden,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtBaulicherZustand {
        
        unbekannt,
        
        Z0,
        
        Z1,
        
        Z2,
        
        Z3,
        
        Z4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtFinanzierung {
        
        oeffentlich,
        
        privat,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtFunktion {
        
        Absturzbauwerk,
        
        andere,
        
        Be_Entlueftung,
        
        Dachwasserschacht,
        
        Dohlenschacht,
        
        Duekerkammer,
        
        Einlaufschacht,
        
        Entwaesserungsrinne,
        
        Geleiseschacht,
        
        Kontrollschacht,
        
        Oelabscheider,
        
        Pumpwerk,
        
        Regenueberlauf,
        
        Schlammsammler,
        
        Schwimmstoffabscheider,
        
        Spuelschacht,
        
        Trennbauwerk,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtInterventionsmoeglichkeit {
        
        keine,
        
        unbekannt,
        
        vorhanden,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtMaterial {
        
        andere,
        
        Beton_Normalbeton,
        
        Beton_Ortsbeton,
        
        Beton_Pressrohrbeton,
        
        Beton_Spezialbeton,
        
        Beton_unbekannt,
        
        Faserzement,
        
        Kunststoff_Polyester_GUP,
        
        Kunststoff_Polyethylen,
        
        Kunststoff_unbekannt,
        
        Mauerwerk,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtOberflaechenzulauf {
        
        andere,
        
        Gitter,
        
        keiner,
        
        Rost,
        
        unbekannt,
        
        Zulauf_seitlich,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtSanierungsbedarf {
        
        dringend,
        
        keiner,
        
        kurzfristig,
        
        langfristig,
        
        mittelfristig,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtWBW_Bauart {
        
        andere,
        
        Feldmauerwerk,
        
        Fertigteil,
        
        Ortsbeton,
        
        Spritzbeton,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtZugaenglichkeit {
        
        ueberdeckt,
        
        unbekannt,
        
        unzugaenglich,
        
        zugaenglich,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserRohrprofilProfiltyp {
        
        Eiprofil,
        
        Kreisprofil,
        
        Maulprofil,
        
        offenes_Profil,
        
        Rechteckprofil,
        
        Spezialprofil,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkAmphibienausstieg {
        
        andere,
        
        keiner,
        
        unbekannt,
        
        vorhanden,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkBaulicherZustand {
        
        unbekannt,
        
        Z0,
        
        Z1,
        
        Z2,
        
        Z3,
        
        Z4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkBypass {
        
        nicht_vorhanden,
        
        unbekannt,
        
        vorhanden,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkFinanzierung {
        
        oeffentlich,
        
        privat,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkFunktion {
        
        Absturzbauwerk,
        
        andere,
        
        Be_Entlueftung,
        
        Duekerkammer,
        
        Duekeroberhaupt,
        
        Einlaufschacht,
        
        Entwaesserungsrinne,
        
        Fettabscheider,
        
        Geschiebefang,
        
        Gewaesserregenueberlauf,
        
        Messstelle,
        
        Oelabscheider,
        
        Pumpwerk,
        
        Regenbecken_Durchlaufbecken,
        
        Regenbecken_Fangbecken,
        
        Regenbecken_Regenklaerbecken,
        
        Regenbecken_Regenrueckhaltebecken,
        
        Regenueberlauf,
        
        Schlammsammler,
        
        Trennbauwerk,
        
        unbekannt,
        
        Vorbehandlung,
        
        Wirbelfallschacht,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkInterventionsmoeglichkeit {
        
        keine,
        
        unbekannt,
        
        vorhanden,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkNotueberlauf {
        
        inGewaesser,
        
        inMischwasserkanalisation,
        
        inRegenwasserkanalisation,
        
        inSchmutzwasserkanalisation,
        
        keiner,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkRegenbecken_Anordnung {
        
        Hauptschluss,
        
        Nebenschluss,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkSanierungsbedarf {
        
        dringend,
        
        keiner,
        
        kurzfristig,
        
        langfristig,
        
        mittelfristig,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkWBW_Bauart {
        
        andere,
        
        Feldmauerwerk,
        
        Fertigteil,
        
        Ortsbeton,
        
        Spritzbeton,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkZugaenglichkeit {
        
        ueberdeckt,
        
        unbekannt,
        
        unzugaenglich,
        
        zugaenglich,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpuelstutzenInstandstellung {
        
        nicht_notwendig,
        
        notwendig,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterfallrohrInstandstellung {
        
        nicht_notwendig,
        
        notwendig,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterrinneInstandstellung {
        
        nicht_notwendig,
        
        notwendig,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterrinneMaterial {
        
        andere,
        
        kombiniert,
        
        Kunststoff,
        
        Steinzeug,
        
        unbekannt,
        
        Zementmoertel,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageArt {
        
        andere_mit_Bodenpassage,
        
        andere_ohne_Bodenpassage,
        
        Flaechenfoermige_Versickerung,
        
        Kieskoerper,
        
        Kombination_Schacht_Strang,
        
        Mulden_Rigolenversickerung,
        
        Muldenversickerung,
        
        Schacht,
        
        unbekannt,
        
        Versickerungsbecken,
        
        Versickerungsstrang_Galerie,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageBaulicherZustand {
        
        unbekannt,
        
        Z0,
        
        Z1,
        
        Z2,
        
        Z3,
        
        Z4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageBeschriftung {
        
        beschriftet,
        
        nicht_beschriftet,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageFinanzierung {
        
        oeffentlich,
        
        privat,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageFuellmaterial {
        
        andere,
        
        keine,
        
        Kies,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageMaengel {
        
        keine,
        
        unbekannt,
        
        unwesentliche,
        
        wesentliche,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageNotueberlauf {
        
        inGewaesser,
        
        inMischwasserkanalisation,
        
        inRegenwasserkanalisation,
        
        inSchmutzwasserkanalisation,
        
        keiner,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageSanierungsbedarf {
        
        dringend,
        
        keiner,
        
        kurzfristig,
        
        langfristig,
        
        mittelfristig,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageSaugwagen {
        
        unbekannt,
        
        unzugaenglich,
        
        zugaenglich,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageVersickerungswasser {
        
        Regenabwasser,
        
        Reinabwasser,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageWBW_Bauart {
        
        andere,
        
        Feldmauerwerk,
        
        Fertigteil,
        
        Ortsbeton,
        
        Spritzbeton,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageWasserdichtheit {
        
        nicht_wasserdicht,
        
        unbekannt,
        
        wasserdicht,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageZugaenglichkeit {
        
        ueberdeckt,
        
        unbekannt,
        
        unzugaenglich,
        
        zugaenglich,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKDeckelLagegenauigkeit {
        
        groesser_50cm,
        
        plusminus_10cm,
        
        plusminus_3cm,
        
        plusminus_50cm,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKHaltungLagebestimmung {
        
        genau,
        
        unbekannt,
        
        ungenau,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKKanalFunktionHierarchisch {
        
        PAA_andere,
        
        PAA_Gewaesser,
        
        PAA_Hauptsammelkanal,
        
        PAA_Hauptsammelkanal_regional,
        
        PAA_Liegenschaftsentwaesserung,
        
        PAA_Sammelkanal,
        
        PAA_Sanierungsleitung,
        
        PAA_Strassenentwaesserung,
        
        PAA_unbekannt,
        
        SAA_andere,
        
        SAA_Gewaesser,
        
        SAA_Hauptsammelkanal,
        
        SAA_Hauptsammelkanal_regional,
        
        SAA_Liegenschaftsentwaesserung,
        
        SAA_Sammelkanal,
        
        SAA_Sanierungsleitung,
        
        SAA_Strassenentwaesserung,
        
        SAA_unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKNormschachtFunktion {
        
        Absturzbauwerk,
        
        andere,
        
        Be_Entlueftung,
        
        Dachwasserschacht,
        
        Dohlenschacht,
        
        Duekerkammer,
        
        Einlaufschacht,
        
        Entwaesserungsrinne,
        
        Geleiseschacht,
        
        Kontrollschacht,
        
        Oelabscheider,
        
        Pumpwerk,
        
        Regenueberlauf,
        
        Schlammsammler,
        
        Schwimmstoffabscheider,
        
        Spuelschacht,
        
        Trennbauwerk,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKRohrprofilProfiltyp {
        
        Eiprofil,
        
        Kreisprofil,
        
        Maulprofil,
        
        offenes_Profil,
        
        Rechteckprofil,
        
        Spezialprofil,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKSpezialbauwerkFunktion {
        
        Absturzbauwerk,
        
        andere,
        
        Be_Entlueftung,
        
        Duekerkammer,
        
        Duekeroberhaupt,
        
        Einlaufschacht,
        
        Entwaesserungsrinne,
        
        Fettabscheider,
        
        Geschiebefang,
        
        Gewaesserregenueberlauf,
        
        Messstelle,
        
        Oelabscheider,
        
        Pumpwerk,
        
        Regenbecken_Durchlaufbecken,
        
        Regenbecken_Fangbecken,
        
        Regenbecken_Regenklaerbecken,
        
        Regenbecken_Regenrueckhaltebecken,
        
        Regenueberlauf,
        
        Schlammsammler,
        
        Trennbauwerk,
        
        unbekannt,
        
        Vorbehandlung,
        
        Wirbelfallschacht,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_Base_Abwasser_LV95AdministrationOrganisationOrganisationstyp {
        
        Abwasserverband,
        
        Amt,
        
        Bund,
        
        Einzelperson,
        
        Firma,
        
        Gemeinde,
        
        Kanton,
        
        Privat,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_Base_Abwasser_LV95AdministrationOrganisationStatus {
        
        aktiv,
        
        inaktiv,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_Base_Abwasser_LV95Plantyp {
        
        Leitungskataster,
        
        Uebersichtsplan_UeP10,
        
        Uebersichtsplan_UeP2,
        
        Uebersichtsplan_UeP5,
        
        Werkplan,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum VSA_KEK_2020_LV95KEKDateiArt {
        
        andere,
        
        Digitales_Video,
        
        Foto,
        
        Panoramofilm,
        
        Scan,
        
        Skizze,
        
        unbekannt,
        
        Video,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum VSA_KEK_2020_LV95KEKDateiKlasse {
        
        Abwasserbauwerk,
        
        Erhaltungsereignis,
        
        Kanalschaden,
        
        Normschachtschaden,
        
        Untersuchung,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum VSA_KEK_2020_LV95KEKDatentraegerArt {
        
        andere,
        
        CD,
        
        Diskette,
        
        DVD,
        
        Festplatte,
        
        Server,
        
        unbekannt,
        
        Videoband,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum VSA_KEK_2020_LV95KEKKanalschadenEinzelschadenklasse {
        
        EZ0,
        
        EZ1,
        
        EZ2,
        
        EZ3,
        
        EZ4,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum VSA_KEK_2020_LV95KEKKanalschadenKanalSchadencode {
        
        BAAA,
        
        BAAB,
        
        BABAA,
        
        BABAB,
        
        BABAC,
        
        BABAD,
        
        BABAE,
        
        BABBA,
        
        BABBB,
        
        BABBC,
        
        BABBD,
        
        BABBE,
        
        BABCA,
        
        BABCB,
        
        BABCC,
        
        BABCD,
        
        BABCE,
        
        BACA,
        
        BACB,
        
        BACC,
        
        BADA,
        
        BADB,
        
        BADC,
        
        BAE,
        
        BAFAA,
        
        BAFAB,
        
        BAFAC,
        
        BAFAD,
        
        BAFAE,
        
        BAFAZ,
        
        BAFBA,
        
        BAFBE,
        
        BAFBZ,
        
        BAFCA,
        
        BAFCB,
        
        BAFCC,
        
        BAFCD,
        
        BAFCE,
        
        BAFCZ,
        
        BAFDA,
        
        BAFDB,
        
        BAFDC,
        
        BAFDD,
        
        BAFDE,
        
        BAFDZ,
        
        BAFEA,
        
        BAFEB,
        
        BAFEC,
        
        BAFED,
        
        BAFEE,
        
        BAFEZ,
        
        BAFFA,
        
        BAFFB,
        
        BAFFC,
        
        BAFFD,
        
        BAFFE,
        
        BAFFZ,
        
        BAFGA,
        
        BAFGB,
        
        BAFGC,
        
        BAFGD,
        
        BAFGE,
        
        BAFGZ,
        
        BAFHB,
        
        BAFHC,
        
        BAFHD,
        
        BAFHE,
        
        BAFIA,
        
        BAFIB,
        
        BAFIC,
        
        BAFID,
        
        BAFIE,
        
        BAFIZ,
        
        BAFJB,
        
        BAFJC,
        
        BAFJD,
        
        BAFJE,
        
        BAFJZ,
        
        BAFKA,
        
        BAFKE,
        
        BAFKZ,
        
        BAFZA,
        
        BAFZB,
        
        BAFZC,
        
        BAFZD,
        
        BAFZE,
        
        BAFZZ,
        
        BAG,
        
        BAHA,
        
        BAHB,
        
        BAHC,
        
        BAHD,
        
        BAHE,
        
        BAHZ,
        
        BAIAA,
        
        BAIAB,
        
        BAIAC,
        
        BAIZ,
        
        BAJA,
        
        BAJB,
        
        BAJC,
        
        BAKA,
        
        BAKB,
        
        BAKC,
        
        BAKDA,
        
        BAKDB,
        
        BAKDC,
        
        BAKDD,
        
        BAKE,
        
        BAKF,
        
        BAKG,
        
        BAKH,
        
        BAKI,
        
        BAKJ,
        
        BAKK,
        
        BAKL,
        
        BAKM,
        
        BAKN,
        
        BAKZ,
        
        BALA,
        
        BALB,
        
        BALC,
        
        BALD,
        
        BALE,
        
        BALF,
        
        BALG,
        
        BALZ,
        
        BAMA,
        
        BAMB,
        
        BAMC,
        
        BAN,
        
        BAO,
        
        BAP,
        
        BAQA,
        
        BAQB,
        
        BAQC,
        
        BAQD,
        
        BAQE,
        
        BAQF,
        
        BAQG,
        
        BAQH,
        
        BAQI,
        
        BAQJ,
        
        BAQK,
        
        BAQZ,
        
        BARA,
        
        BARB,
        
        BARC,
        
        BARD,
        
        BARE,
        
        BARF,
        
        BARG,
        
        BARH,
        
        BARZ,
        
        BBAA,
        
        BBAB,
        
        BBAC,
        
        BBBA,
        
        BBBB,
        
        BBBC,
        
        BBBZ,
        
        BBCA,
        
        BBCB,
        
        BBCC,
        
        BBCZ,
        
        BBD,
        
        BBEA,
        
        BBEB,
        
        BBEC,
        
        BBED,
        
        BBEE,
        
        BBEF,
        
        BBEG,
        
        BBEH,
        
        BBEZ,
        
        BBFAA,
        
        BBFAB,
        
        BBFAC,
        
        BBFBA,
        
        BBFBB,
        
        BBFBC,
        
        BBFCA,
        
        BBFCB,
        
        BBFCC,
        
        BBFDA,
        
        BBFDB,
        
        BBFDC,
        
        BBG,
        
        BBHAA,
        
        BBHAB,
        
        BBHAC,
        
        BBHAZ,
        
        BBHBA,
        
        BBHBB,
        
        BBHBC,
        
        BBHBZ,
        
        BBHZA,
        
        BBHZB,
        
        BBHZC,
        
        BBHZZ,
        
        BCAA,
        
        BCAB,
        
        BCAC,
        
        BCAD,
        
        BCAE,
        
        BCAF,
        
        BCAZ,
        
        BCBA,
        
        BCBB,
        
        BCBC,
        
        BCBD,
        
        BCBE,
        
        BCBF,
        
        BCBZ,
        
        BCFA,
        
        BCFB,
        
        BCFC,
        
        BCFD,
        
        BCFE,
        
        BCFF,
        
        BCFG,
        
        BCFH,
        
        BCFI,
        
        BCFJ,
        
        BCFK,
        
        BCFL,
        
        BCFM,
        
        BCFN,
        
        BCFO,
        
        BCFP,
        
        BCFQ,
        
        BCFR,
        
        BCFS,
        
        BCFT,
        
        BCFU,
        
        BCFV,
        
        BCFW,
        
        BCFX,
        
        BCGAA,
        
        BCGAB,
        
        BCGAC,
        
        BCGBA,
        
        BCGBB,
        
        BCGBC,
        
        BCGCA,
        
        BCGCB,
        
        BCGCC,
        
        BCGXA,
        
        BCGXAA,
        
        BCGXAB,
        
        BCGXAC,
        
        BCGXB,
        
        BCGXBA,
        
        BCGXBB,
        
        BCGXBC,
        
        BCGXC,
        
        BCGXCA,
        
        BCGXCB,
        
        BCGXCC,
        
        BCGYA,
        
        BCGYB,
        
        BCGYC,
        
        BCGZA,
        
        BCGZB,
        
        BCGZC,
        
        BCHA,
        
        BCHAA,
        
        BCHAB,
        
        BCHB,
        
        BCHC,
        
        BCIA,
        
        BCIAA,
        
        BCIAB,
        
        BCIAC,
        
        BCIAD,
        
        BCIAZ,
        
        BCIB,
        
        BCIBY,
        
        BCICY,
        
        BCLAA,
        
        BCLAB,
        
        BCLBA,
        
        BCLBB,
        
        BCLCA,
        
        BCLCB,
        
        BCMA,
        
        BCMB,
        
        BCMC,
        
        BDA,
        
        BDB,
        
        BDCA,
        
        BDCAB,
        
        BDCAZ,
        
        BDCB,
        
        BDCBA,
        
        BDCBB,
        
        BDCBZ,
        
        BDCC,
        
        BDCCA,
        
        BDCCB,
        
        BDCCZ,
        
        BDCD,
        
        BDCDA,
        
        BDCDB,
        
        BDCDZ,
        
        BDCZ,
        
        BDCZA,
        
        BDCZB,
        
        BDCZZ,
        
        BDD,
        
        BDEAA,
        
        BDEAB,
        
        BDEAC,
        
        BDEBA,
        
        BDEBB,
        
        BDEBC,
        
        BDECA,
        
        BDECB,
        
        BDECC,
        
        BDEDA,
        
        BDEDB,
        
        BDEDC,
        
        BDEEA,
        
        BDEEB,
        
        BDEEC,
        
        BDEYA,
        
        BDEYB,
        
        BDEYY,
        
        BDFA,
        
        BDFB,
        
        BDFC,
        
        BDFZ,
        
        BDGA,
        
        BDGB,
        
        BDGC,
        
        BDGZ,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum VSA_KEK_2020_LV95KEKKanalschadenVerbindung {
        
        ja,
        
        nein,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum VSA_KEK_2020_LV95KEKNormschachtschadenEinzelschadenklasse {
        
        EZ0,
        
        EZ1,
        
        EZ2,
        
        EZ3,
        
        EZ4,
        
        unbekannt,
    }

}
