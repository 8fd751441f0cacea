namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public class SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltung_AlternativverlaufHaltungRef {
        
        private string rEFField;
        
        private string bIDField;
        
        private string oRDER_POSField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF {
            get {
                return this.rEFField;
            }
            set {
                this.rEFField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID {
            get {
                return this.bIDField;
            }
            set {
                this.bIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="positiveInteger")]
        public string ORDER_POS {
            get {
                return this.oRDER_POSField;
            }
            set {
                this.oRDER_POSField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Haltung_Text", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public class SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltung_Text {
        
        private Base_LV95LKoord textPosField;
        
        private double textOriField;
        
        private INTERLISHALIGNMENT textHAliField;
        
        private INTERLISVALIGNMENT textVAliField;
        
        private SIA405_Base_Abwasser_LV95Plantyp plantypField;
        
        private string textinhaltField;
        
        private string bemerkungField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltung_TextHaltungRef haltungRefField;
        
        private string tIDField;
        
        public Base_LV95LKoord TextPos {
            get {
                return this.textPosField;
            }
            set {
                this.textPosField = value;
            }
        }
        
        public double TextOri {
            get {
                return this.textOriField;
            }
            set {
                this.textOriField = value;
            }
        }
        
        public INTERLISHALIGNMENT TextHAli {
            get {
                return this.textHAliField;
            }
            set {
                this.textHAliField = value;
            }
        }
        
        public INTERLISVALIGNMENT TextVAli {
            get {
                return this.textVAliField;
            }
            set {
                this.textVAliField = value;
            }
        }
        
        public SIA405_Base_Abwasser_LV95Plantyp Plantyp {
            get {
                return this.plantypField;
            }
            set {
                this.plantypField = value;
            }
        }
        
        public string Textinhalt {
            get {
                return this.textinhaltField;
            }
            set {
                this.textinhaltField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Bemerkung {
            get {
                return this.bemerkungField;
            }
            set {
                this.bemerkungField = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltung_TextHaltungRef HaltungRef {
            get {
                return this.haltungRefField;
            }
            set {
                this.haltungRefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID {
            get {
                return this.tIDField;
            }
            set {
                this.tIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public class SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltung_TextHaltungRef {
        
        private string rEFField;
        
        private string bIDField;
        
        private string oRDER_POSField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF {
            get {
                return this.rEFField;
            }
            set {
                this.rEFField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID {
            get {
                return this.bIDField;
            }
            set {
                this.bIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="positiveInteger")]
        public string ORDER_POS {
            get {
                return this.oRDER_POSField;
            }
            set {
                this.oRDER_POSField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Haltungspunkt", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public class SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungspunkt {
        
        private string letzte_AenderungField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungspunktDatenherrRef datenherrRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungspunktDatenlieferantRef datenlieferantRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungspunktAuslaufform auslaufformField;
        
        private bool auslaufformFieldSpecified;
        
        private string bemerkungField;
        
        private string bezeichnungField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungspunktHoehengenauigkeit hoehengenauigkeitField;
        
        private bool hoehengenauigkeitFieldSpecified;
        
        private double koteField;
        
        private bool koteFieldSpecified;
        
        private Base_LV95LKoord lageField;
        
        private string lage_AnschlussField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungspunktRohrverschluss_Kappe rohrverschluss_KappeField;
        
        private bool rohrverschluss_KappeFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungspunktAbwassernetzelementRef abwassernetzelementRefField;
        
        private string tIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Letzte_Aenderung {
            get {
                return this.letzte_AenderungField;
            }
            set {
                this.letzte_AenderungField = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungspunktDatenherrRef DatenherrRef {
            get {
                return this.datenherrRefField;
            }
            set {
                this.datenherrRefField = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungspunktDatenlieferantRef DatenlieferantRef {
            get {
                return this.datenlieferantRefField;
            }
            set {
                this.datenlieferantRefField = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungspunktAuslaufform Auslaufform {
            get {
                return this.auslaufformField;
            }
            set {
                this.auslaufformField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AuslaufformSpecified {
            get {
                return this.auslaufformFieldSpecified;
            }
            set {
                this.auslaufformFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Bemerkung {
            get {
                return this.bemerkungField;
            }
            set {
                this.bemerkungField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Bezeichnung {
            get {
                return this.bezeichnungField;
            }
            set {
                this.bezeichnungField = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungspunktHoehengenauigkeit Hoehengenauigkeit {
            get {
                return this.hoehengenauigkeitField;
            }
            set {
                this.hoehengenauigkeitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HoehengenauigkeitSpecified {
            get {
                return this.hoehengenauigkeitFieldSpecified;
            }
            set {
                this.hoehengenauigkeitFieldSpecified = value;
            }
        }
        
        public double Kote {
            get {
                return this.koteField;
            }
            set {
                this.koteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KoteSpecified {
            get {
                return this.koteFieldSpecified;
            }
            set {
                this.koteFieldSpecified = value;
            }
        }
        
        public Base_LV95LKoord Lage {
            get {
                return this.lageField;
            }
            set {
                this.lageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Lage_Anschluss {
            get {
                return this.lage_AnschlussField;
            }
            set {
                this.lage_AnschlussField = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungspunktRohrverschluss_Kappe Rohrverschluss_Kappe {
            get {
                return this.rohrverschluss_KappeField;
            }
            set {
                this.rohrverschluss_KappeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Rohrverschluss_KappeSpecified {
            get {
                return this.rohrverschluss_KappeFieldSpecified;
            }
            set {
                this.rohrverschluss_KappeFieldSpecified = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungspunktAbwassernetzelementRef AbwassernetzelementRef {
            get {
                return this.abwassernetzelementRefField;
            }
            set {
                this.abwassernetzelementRefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID {
            get {
                return this.tIDField;
            }
            set {
                this.tIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public class SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungspunktDatenherrRef {
        
        private string rEFField;
        
        private string bIDField;
        
        private string oRDER_POSField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF {
            get {
                return this.rEFField;
            }
            set {
                this.rEFField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID {
            get {
                return this.bIDField;
            }
            set {
                this.bIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="positiveInteger")]
        public string ORDER_POS {
            get {
                return this.oRDER_POSField;
            }
            set {
                this.oRDER_POSField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public class SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungspunktDatenlieferantRef {
        
        private string rEFField;
        
        private string bIDField;
        
        private string oRDER_POSField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF {
            get {
                return this.rEFField;
            }
            set {
                this.rEFField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID {
            get {
                return this.bIDField;
            }
            set {
                this.bIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="positiveInteger")]
        public string ORDER_POS {
            get {
                return this.oRDER_POSField;
            }
            set {
                this.oRDER_POSField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public class SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungspunktAbwassernetzelementRef {
        
        private string rEFField;
        
        private string bIDField;
        
        private string oRDER_POSField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF {
            get {
                return this.rEFField;
            }
            set {
                this.rEFField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID {
            get {
                return this.bIDField;
            }
            set {
                this.bIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="positiveInteger")]
        public string ORDER_POS {
            get {
                return this.oRDER_POSField;
            }
            set {
                this.oRDER_POSField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Kanal", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public class SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanal {
        
        private string letzte_AenderungField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalDatenherrRef datenherrRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalDatenlieferantRef datenlieferantRefField;
        
        private string aktenField;
        
        private string baujahrField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalBaulicherZustand baulicherZustandField;
        
        private bool baulicherZustandFieldSpecified;
        
        private string baulosField;
        
        private string bemerkungField;
        
        private string bezeichnungField;
        
        private double bruttokostenField;
        
        private bool bruttokostenFieldSpecified;
        
        private Base_LV95Surface detailgeometrieField;
        
        private string ersatzjahrField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalFinanzierung finanzierungField;
        
        private bool finanzierungFieldSpecified;
        
        private double inspektionsintervallField;
        
        private bool inspektionsintervallFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalSanierungsbedarf sanierungsbedarfField;
        
        private bool sanierungsbedarfFieldSpecified;
        
        private string standortnameField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserStatus statusField;
        
        private double subventionenField;
        
        private bool subventionenFieldSpecified;
        
        private string wBW_BasisjahrField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalWBW_Bauart wBW_BauartField;
        
        private bool wBW_BauartFieldSpecified;
        
        private double wiederbeschaffungswertField;
        
        private bool wiederbeschaffungswertFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalZugaenglichkeit zugaenglichkeitField;
        
        private bool zugaenglichkeitFieldSpecified;
        
        private string zustandserhebung_JahrField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalBetreiberRef betreiberRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalEigentuemerRef eigentuemerRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalHauptdeckelRef hauptdeckelRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalBettung_Umhuellung bettung_UmhuellungField;
        
        private bool bettung_UmhuellungFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalFunktionHierarchisch funktionHierarchischField;
        
        private bool funktionHierarchischFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalFunktionHydraulisch funktionHydraulischField;
        
        private bool funktionHydraulischFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalFunktionMelioration funktionMeliorationField;
        
        private bool funktionMeliorationFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalNutzungsart_geplant nutzungsart_geplantField;
        
        private bool nutzungsart_geplantFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalNutzungsart_Ist nutzungsart_IstField;
        
        private bool nutzungsart_IstFieldSpecified;
        
        private double rohrlaengeField;
        
        private bool rohrlaengeFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalSickerung sickerungField;
        
        private bool sickerungFieldSpecified;
        
        private double spuelintervallField;
        
        private bool spuelintervallFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalVerbindungsart verbindungsartField;
        
        private bool verbindungsartFieldSpecified;
        
        private string tIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Letzte_Aenderung {
            get {
                return this.letzte_AenderungField;
            }
            set {
                this.letzte_AenderungField = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalDatenherrRef DatenherrRef {
            get {
                return this.datenherrRefField;
            }
            set {
                this.datenherrRefField = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalDatenlieferantRef DatenlieferantRef {
            get {
                return this.datenlieferantRefField;
            }
            set {
                this.datenlieferantRefField = value;
            }
        }
        
        public string Akten {
            get {
                return this.aktenField;
            }
            set {
                this.aktenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Baujahr {
            get {
                return this.baujahrField;
            }
            set {
                this.baujahrField = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalBaulicherZustand BaulicherZustand {
            get {
                return this.baulicherZustandField;
            }
            set {
                this.baulicherZustandField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BaulicherZustandSpecified {
            get {
                return this.baulicherZustandFieldSpecified;
            }
            set {
                this.baulicherZustandFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Baulos {
            get {
                return this.baulosField;
            }
            set {
                this.baulosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Bemerkung {
            get {
                return this.bemerkungField;
            }
            set {
                this.bemerkungField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Bezeichnung {
            get {
                return this.bezeichnungField;
            }
            set {
                this.bezeichnungField = value;
            }
        }
        
        public double Bruttokosten {
            get {
                return this.bruttokostenField;
            }
            set {
                this.bruttokostenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BruttokostenSpecified {
            get {
                return this.bruttokostenFieldSpecified;
            }
            set {
                this.bruttokostenFieldSpecified = value;
            }
        }
        
        public Base_LV95Surface Detailgeometrie {
            get {
                return this.detailgeometrieField;
            }
            set {
                this.detailgeometrieField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Ersatzjahr {
            get {
                return this.ersatzjahrField;
            }
            set {
                this.ersatzjahrField = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalFinanzierung Finanzierung {
            get {
                return this.finanzierungField;
            }
            set {
                this.finanzierungField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FinanzierungSpecified {
            get {
                return this.finanzierungFieldSpecified;
            }
            set {
                this.finanzierungFieldSpecified = value;
            }
        }
        
        public double Inspektionsintervall {
            get {
                return this.inspektionsintervallField;
            }
            set {
                this.inspektionsintervallField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InspektionsintervallSpecified {
            get {
                return this.inspektionsintervallFieldSpecified;
            }
            set {
                this.inspektionsintervallFieldSpecified = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalSanierungsbedarf Sanierungsbedarf {
            get {
                return this.sanierungsbedarfField;
            }
            set {
                this.sanierungsbedarfField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SanierungsbedarfSpecified {
            get {
                return this.sanierungsbedarfFieldSpecified;
            }
            set {
                this.sanierungsbedarfFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Standortname {
            get {
                return this.standortnameField;
            }
            set {
                this.standortnameField = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public double Subventionen {
            get {
                return this.subventionenField;
            }
            set {
                this.subventionenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubventionenSpecified {
            get {
                return this.subventionenFieldSpecified;
            }
            set {
                this.subventionenFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string WBW_Basisjahr {
            get {
                return this.wBW_BasisjahrField;
            }
            set {
                this.wBW_BasisjahrField = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalWBW_Bauart WBW_Bauart {
            get {
                return this.wBW_BauartField;
            }
            set {
                this.wBW_BauartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WBW_BauartSpecified {
            get {
                return this.wBW_BauartFieldSpecified;
            }
            set {
                this.wBW_BauartFieldSpecified = value;
            }
        }
        
        public double Wiederbeschaffungswert {
            get {
                return this.wiederbeschaffungswertField;
            }
            set {
                this.wiederbeschaffungswertField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WiederbeschaffungswertSpecified {
            get {
                return this.wiederbeschaffungswertFieldSpecified;
            }
            set {
                this.wiederbeschaffungswertFieldSpecified = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalZugaenglichkeit Zugaenglichkeit {
            get {
                return this.zugaenglichkeitField;
            }
            set {
                this.zugaenglichkeitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZugaenglichkeitSpecified {
            get {
                return this.zugaenglichkeitFieldSpecified;
            }
            set {
                this.zugaenglichkeitFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Zustandserhebung_Jahr {
            get {
                return this.zustandserhebung_JahrField;
            }
            set {
                this.zustandserhebung_JahrField = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalBetreiberRef BetreiberRef {
            get {
                return this.betreiberRefField;
            }
            set {
                this.betreiberRefField = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalEigentuemerRef EigentuemerRef {
            get {
                return this.eigentuemerRefField;
            }
            set {
                this.eigentuemerRefField = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalHauptdeckelRef HauptdeckelRef {
            get {
                return this.hauptdeckelRefField;
            }
            set {
                this.hauptdeckelRefField = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalBettung_Umhuellung Bettung_Umhuellung {
            get {
                return this.bettung_UmhuellungField;
            }
            set {
                this.bettung_UmhuellungField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Bettung_UmhuellungSpecified {
            get {
                return this.bettung_UmhuellungFieldSpecified;
            }
            set {
                this.bettung_UmhuellungFieldSpecified = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalFunktionHierarchisch FunktionHierarchisch {
            get {
                return this.funktionHierarchischField;
            }
            set {
                this.funktionHierarchischField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FunktionHierarchischSpecified {
            get {
                return this.funktionHierarchischFieldSpecified;
            }
            set {
                this.funktionHierarchischFieldSpecified = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalFunktionHydraulisch FunktionHydraulisch {
            get {
                return this.funktionHydraulischField;
            }
            set {
                this.funktionHydraulischField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FunktionHydraulischSpecified {
            get {
                return this.funktionHydraulischFieldSpecified;
            }
            set {
                this.funktionHydraulischFieldSpecified = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalFunktionMelioration FunktionMelioration {
            get {
                return this.funktionMeliorationField;
            }
            set {
                this.funktionMeliorationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FunktionMeliorationSpecified {
            get {
                return this.funktionMeliorationFieldSpecified;
            }
            set {
                this.funktionMeliorationFieldSpecified = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalNutzungsart_geplant Nutzungsart_geplant {
            get {
                return this.nutzungsart_geplantField;
            }
            set {
                this.nutzungsart_geplantField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Nutzungsart_geplantSpecified {
            get {
                return this.nutzungsart_geplantFieldSpecified;
            }
            set {
                this.nutzungsart_geplantFieldSpecified = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalNutzungsart_Ist Nutzungsart_Ist {
            get {
                return this.nutzungsart_IstField;
            }
            set {
                this.nutzungsart_IstField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Nutzungsart_IstSpecified {
            get {
                return this.nutzungsart_IstFieldSpecified;
            }
            set {
                this.nutzungsart_IstFieldSpecified = value;
            }
        }
        
        public double Rohrlaenge {
            get {
                return this.rohrlaengeField;
            }
            set {
                this.rohrlaengeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RohrlaengeSpecified {
            get {
                return this.rohrlaengeFieldSpecified;
            }
            set {
                this.rohrlaengeFieldSpecified = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalSickerung Sickerung {
            get {
                return this.sickerungField;
            }
            set {
                this.sickerungField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SickerungSpecified {
            get {
                return this.sickerungFieldSpecified;
            }
            set {
                this.sickerungFieldSpecified = value;
            }
        }
        
        public double Spuelintervall {
            get {
                return this.spuelintervallField;
            }
            set {
                this.spuelintervallField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SpuelintervallSpecified {
            get {
                return this.spuelintervallFieldSpecified;
            }
            set {
                this.spuelintervallFieldSpecified = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalVerbindungsart Verbindungsart {
            get {
                return this.verbindungsartField;
            }
            set {
                this.verbindungsartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VerbindungsartSpecified {
            get {
                return this.verbindungsartFieldSpecified;
            }
            set {
                this.verbindungsartFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID {
            get {
                return this.tIDField;
            }
            set {
                this.tIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public class SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalDatenherrRef {
        
        private string rEFField;
        
        private string bIDField;
        
        private string oRDER_POSField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF {
            get {
                return this.rEFField;
            }
            set {
                this.rEFField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID {
            get {
                return this.bIDField;
            }
            set {
                this.bIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="positiveInteger")]
        public string ORDER_POS {
            get {
                return this.oRDER_POSField;
            }
            set {
                this.oRDER_POSField = value;
            }
        }
    }
}
