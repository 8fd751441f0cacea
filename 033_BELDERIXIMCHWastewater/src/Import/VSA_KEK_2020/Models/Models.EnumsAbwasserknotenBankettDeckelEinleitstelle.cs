using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserknotenFunktion_Knoten_Melioration {
        
        Gefaellsbruch,
        
        Gefaellsbruch_Kaliberwechsel,
        
        Kaliberwechsel,
        
        Normschacht,
        
        Normschacht_Gefaellsbruch,
        
        Normschacht_Gefaellsbruch_Kaliberwechsel,
        
        Normschacht_Kaliberwechsel,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserknotenHoehengenauigkeit {
        
        groesser_6cm,
        
        plusminus_1cm,
        
        plusminus_3cm,
        
        plusminus_6cm,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserBankettArt {
        
        andere,
        
        beidseitig,
        
        einseitig,
        
        kein,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserBankettInstandstellung {
        
        nicht_notwendig,
        
        notwendig,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelDeckelform {
        
        andere,
        
        eckig,
        
        rund,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelEntlueftung {
        
        entlueftet,
        
        nicht_entlueftet,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelInstandstellung {
        
        nicht_notwendig,
        
        notwendig,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelLagegenauigkeit {

        groesser_50cm,

        plusminus_10cm,

        plusminus_3cm,

        plusminus_50cm,

        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelMaterial {
        
        andere,
        
        Beton,
        
        Guss,
        
        Guss_mit_Belagsfuellung,
        
        Guss_mit_Betonfuellung,
        
        unbekannt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelSchlammeimer {
        
        nicht_vorhanden,
        
        unbekannt,
        
        vorhanden,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelVerschluss {
        
        nicht_verschraubt,
        
        unbekannt,
        
        verschraubt,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleBaulicherZustand
    {
        unbekannt,
        Z0,
        Z1,
        Z2,
        Z3,
        Z4
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleFinanzierung
    {
        oeffentlich,
        privat,
        unbekannt
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleRelevanz
    {
        gewaesserrelevant,
        nicht_gewaesserrelevant
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public enum SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleSanierungsbedarf
    {
        dringend,
        keiner,
        kurzfristig,
        langfristig,
        mittelfristig,
        unbekannt
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="INTERLIS.VALIGNMENT", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum INTERLISVALIGNMENT {
        
        Top,
        
        Cap,
        
        Half,
        
        Base,
        
        Bottom,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="INTERLIS.HALIGNMENT", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public enum INTERLISHALIGNMENT {
        
        Left,
        
        Center,
        
        Right,
    }
}
