namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Trockenwetterrinne", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterrinne {
        
        private string letzte_AenderungField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterrinneDatenherrRef datenherrRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterrinneDatenlieferantRef datenlieferantRefField;
        
        private string bemerkungField;
        
        private string bezeichnungField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterrinneInstandstellung instandstellungField;
        
        private bool instandstellungFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterrinneAbwasserbauwerkRef abwasserbauwerkRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterrinneMaterial materialField;
        
        private bool materialFieldSpecified;
        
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
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterrinneDatenherrRef DatenherrRef {
            get {
                return this.datenherrRefField;
            }
            set {
                this.datenherrRefField = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterrinneDatenlieferantRef DatenlieferantRef {
            get {
                return this.datenlieferantRefField;
            }
            set {
                this.datenlieferantRefField = value;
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

        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterrinneInstandstellung Instandstellung {
            get {
                return this.instandstellungField;
            }
            set {
                this.instandstellungField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InstandstellungSpecified {
            get {
                return this.instandstellungFieldSpecified;
            }
            set {
                this.instandstellungFieldSpecified = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterrinneAbwasserbauwerkRef AbwasserbauwerkRef {
            get {
                return this.abwasserbauwerkRefField;
            }
            set {
                this.abwasserbauwerkRefField = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterrinneMaterial Material {
            get {
                return this.materialField;
            }
            set {
                this.materialField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaterialSpecified {
            get {
                return this.materialFieldSpecified;
            }
            set {
                this.materialFieldSpecified = value;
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
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterrinneDatenherrRef {
        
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
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterrinneDatenlieferantRef {
        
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
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterrinneAbwasserbauwerkRef {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Versickerungsanlage", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlage {
        
        private string letzte_AenderungField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageDatenherrRef datenherrRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageDatenlieferantRef datenlieferantRefField;
        
        private string aktenField;
        
        private string baujahrField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageBaulicherZustand baulicherZustandField;
        
        private bool baulicherZustandFieldSpecified;
        
        private string baulosField;
        
        private string bemerkungField;
        
        private string bezeichnungField;
        
        private double bruttokostenField;
        
        private bool bruttokostenFieldSpecified;
        
        private Base_LV95Surface detailgeometrieField;
        
        private string ersatzjahrField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageFinanzierung finanzierungField;
        
        private bool finanzierungFieldSpecified;
        
        private double inspektionsintervallField;
        
        private bool inspektionsintervallFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageSanierungsbedarf sanierungsbedarfField;
        
        private bool sanierungsbedarfFieldSpecified;
        
        private string standortnameField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserStatus statusField;
        
        private double subventionenField;
        
        private bool subventionenFieldSpecified;
        
        private string wBW_BasisjahrField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageWBW_Bauart wBW_BauartField;
        
        private bool wBW_BauartFieldSpecified;
        
        private double wiederbeschaffungswertField;
        
        private bool wiederbeschaffungswertFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageZugaenglichkeit zugaenglichkeitField;
        
        private bool zugaenglichkeitFieldSpecified;
        
        private string zustandserhebung_JahrField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageBetreiberRef betreiberRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageEigentuemerRef eigentuemerRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageHauptdeckelRef hauptdeckelRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageArt artField;
        
        private bool artFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageBeschriftung beschriftungField;
        
        private bool beschriftungFieldSpecified;
        
        private string dimension1Field;
        
        private string dimension2Field;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageFuellmaterial fuellmaterialField;
        
        private bool fuellmaterialFieldSpecified;
        
        private double gWDistanzField;
        
        private bool gWDistanzFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageMaengel maengelField;
        
        private bool maengelFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageNotueberlauf notueberlaufField;
        
        private bool notueberlaufFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageSaugwagen saugwagenField;
        
        private bool saugwagenFieldSpecified;
        
        private double schluckvermoegenField;
        
        private bool schluckvermoegenFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageVersickerungswasser versickerungswasserField;
        
        private bool versickerungswasserFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageWasserdichtheit wasserdichtheitField;
        
        private bool wasserdichtheitFieldSpecified;
        
        private double wirksameflaecheField;
        
        private bool wirksameflaecheFieldSpecified;
        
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
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageDatenherrRef DatenherrRef {
            get {
                return this.datenherrRefField;
            }
            set {
                this.datenherrRefField = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageDatenlieferantRef DatenlieferantRef {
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
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageBaulicherZustand BaulicherZustand {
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
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageFinanzierung Finanzierung {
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
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageSanierungsbedarf Sanierungsbedarf {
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
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageWBW_Bauart WBW_Bauart {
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
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageZugaenglichkeit Zugaenglichkeit {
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
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageBetreiberRef BetreiberRef {
            get {
                return this.betreiberRefField;
            }
            set {
                this.betreiberRefField = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageEigentuemerRef EigentuemerRef {
            get {
                return this.eigentuemerRefField;
            }
            set {
                this.eigentuemerRefField = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageHauptdeckelRef HauptdeckelRef {
            get {
                return this.hauptdeckelRefField;
            }
            set {
                this.hauptdeckelRefField = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageArt Art {
            get {
                return this.artField;
            }
            set {
                this.artField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ArtSpecified {
            get {
                return this.artFieldSpecified;
            }
            set {
                this.artFieldSpecified = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageBeschriftung Beschriftung {
            get {
                return this.beschriftungField;
            }
            set {
                this.beschriftungField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BeschriftungSpecified {
            get {
                return this.beschriftungFieldSpecified;
            }
            set {
                this.beschriftungFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Dimension1 {
            get {
                return this.dimension1Field;
            }
            set {
                this.dimension1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Dimension2 {
            get {
                return this.dimension2Field;
            }
            set {
                this.dimension2Field = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageFuellmaterial Fuellmaterial {
            get {
                return this.fuellmaterialField;
            }
            set {
                this.fuellmaterialField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FuellmaterialSpecified {
            get {
                return this.fuellmaterialFieldSpecified;
            }
            set {
                this.fuellmaterialFieldSpecified = value;
            }
        }
        
        public double GWDistanz {
            get {
                return this.gWDistanzField;
            }
            set {
                this.gWDistanzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GWDistanzSpecified {
            get {
                return this.gWDistanzFieldSpecified;
            }
            set {
                this.gWDistanzFieldSpecified = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageMaengel Maengel {
            get {
                return this.maengelField;
            }
            set {
                this.maengelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaengelSpecified {
            get {
                return this.maengelFieldSpecified;
            }
            set {
                this.maengelFieldSpecified = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageNotueberlauf Notueberlauf {
            get {
                return this.notueberlaufField;
            }
            set {
                this.notueberlaufField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NotueberlaufSpecified {
            get {
                return this.notueberlaufFieldSpecified;
            }
            set {
                this.notueberlaufFieldSpecified = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageSaugwagen Saugwagen {
            get {
                return this.saugwagenField;
            }
            set {
                this.saugwagenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SaugwagenSpecified {
            get {
                return this.saugwagenFieldSpecified;
            }
            set {
                this.saugwagenFieldSpecified = value;
            }
        }
        
        public double Schluckvermoegen {
            get {
                return this.schluckvermoegenField;
            }
            set {
                this.schluckvermoegenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SchluckvermoegenSpecified {
            get {
                return this.schluckvermoegenFieldSpecified;
            }
            set {
                this.schluckvermoegenFieldSpecified = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageVersickerungswasser Versickerungswasser {
            get {
                return this.versickerungswasserField;
            }
            set {
                this.versickerungswasserField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VersickerungswasserSpecified {
            get {
                return this.versickerungswasserFieldSpecified;
            }
            set {
                this.versickerungswasserFieldSpecified = value;
            }
        }
        
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageWasserdichtheit Wasserdichtheit {
            get {
                return this.wasserdichtheitField;
            }
            set {
                this.wasserdichtheitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WasserdichtheitSpecified {
            get {
                return this.wasserdichtheitFieldSpecified;
            }
            set {
                this.wasserdichtheitFieldSpecified = value;
            }
        }
        
        public double Wirksameflaeche {
            get {
                return this.wirksameflaecheField;
            }
            set {
                this.wirksameflaecheField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WirksameflaecheSpecified {
            get {
                return this.wirksameflaecheFieldSpecified;
            }
            set {
                this.wirksameflaecheFieldSpecified = value;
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
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageDatenherrRef {
        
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
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageDatenlieferantRef {
        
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
