namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleEigentuemerRef {
        
        private string rEFField;
        
        private string bIDField;
        
        private string oRDER_POSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF {
            get {
                return this.rEFField;
            }
            set {
                this.rEFField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID {
            get {
                return this.bIDField;
            }
            set {
                this.bIDField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleHauptdeckelRef {
        
        private string rEFField;
        
        private string bIDField;
        
        private string oRDER_POSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF {
            get {
                return this.rEFField;
            }
            set {
                this.rEFField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID {
            get {
                return this.bIDField;
            }
            set {
                this.bIDField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Einstiegshilfe", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinstiegshilfe {
        
        private string letzte_AenderungField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinstiegshilfeDatenherrRef datenherrRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinstiegshilfeDatenlieferantRef datenlieferantRefField;
        
        private string bemerkungField;
        
        private string bezeichnungField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinstiegshilfeInstandstellung instandstellungField;
        
        private bool instandstellungFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinstiegshilfeAbwasserbauwerkRef abwasserbauwerkRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinstiegshilfeArt artField;
        
        private bool artFieldSpecified;
        
        private string tIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Letzte_Aenderung {
            get {
                return this.letzte_AenderungField;
            }
            set {
                this.letzte_AenderungField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinstiegshilfeDatenherrRef DatenherrRef {
            get {
                return this.datenherrRefField;
            }
            set {
                this.datenherrRefField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinstiegshilfeDatenlieferantRef DatenlieferantRef {
            get {
                return this.datenlieferantRefField;
            }
            set {
                this.datenlieferantRefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Bemerkung {
            get {
                return this.bemerkungField;
            }
            set {
                this.bemerkungField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Bezeichnung {
            get {
                return this.bezeichnungField;
            }
            set {
                this.bezeichnungField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinstiegshilfeInstandstellung Instandstellung {
            get {
                return this.instandstellungField;
            }
            set {
                this.instandstellungField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InstandstellungSpecified {
            get {
                return this.instandstellungFieldSpecified;
            }
            set {
                this.instandstellungFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinstiegshilfeAbwasserbauwerkRef AbwasserbauwerkRef {
            get {
                return this.abwasserbauwerkRefField;
            }
            set {
                this.abwasserbauwerkRefField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinstiegshilfeArt Art {
            get {
                return this.artField;
            }
            set {
                this.artField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ArtSpecified {
            get {
                return this.artFieldSpecified;
            }
            set {
                this.artFieldSpecified = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinstiegshilfeDatenherrRef {
        
        private string rEFField;
        
        private string bIDField;
        
        private string oRDER_POSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF {
            get {
                return this.rEFField;
            }
            set {
                this.rEFField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID {
            get {
                return this.bIDField;
            }
            set {
                this.bIDField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinstiegshilfeDatenlieferantRef {
        
        private string rEFField;
        
        private string bIDField;
        
        private string oRDER_POSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF {
            get {
                return this.rEFField;
            }
            set {
                this.rEFField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID {
            get {
                return this.bIDField;
            }
            set {
                this.bIDField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinstiegshilfeAbwasserbauwerkRef {
        
        private string rEFField;
        
        private string bIDField;
        
        private string oRDER_POSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF {
            get {
                return this.rEFField;
            }
            set {
                this.rEFField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID {
            get {
                return this.bIDField;
            }
            set {
                this.bIDField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Haltung", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltung {
        
        private string letzte_AenderungField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungDatenherrRef datenherrRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungDatenlieferantRef datenlieferantRefField;
        
        private string bemerkungField;
        
        private string bezeichnungField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungAbwasserbauwerkRef abwasserbauwerkRefField;
        
        private string fliesszeit_TrockenwetterField;
        
        private string hydr_Belastung_IstField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungInnenschutz innenschutzField;
        
        private bool innenschutzFieldSpecified;
        
        private double laengeEffektivField;
        
        private bool laengeEffektivFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungLagebestimmung lagebestimmungField;
        
        private bool lagebestimmungFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungLeckschutz leckschutzField;
        
        private bool leckschutzFieldSpecified;
        
        private string lichte_HoeheField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungMaterial materialField;
        
        private bool materialFieldSpecified;
        
        private string plangefaelleField;
        
        private string reibungsbeiwertField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungReliner_Art reliner_ArtField;
        
        private bool reliner_ArtFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungReliner_Bautechnik reliner_BautechnikField;
        
        private bool reliner_BautechnikFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungReliner_Material reliner_MaterialField;
        
        private bool reliner_MaterialFieldSpecified;
        
        private string reliner_NennweiteField;
        
        private string ringsteifigkeitField;
        
        private Base_LV95Polyline verlaufField;
        
        private double wandrauhigkeitField;
        
        private bool wandrauhigkeitFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungRohrprofilRef rohrprofilRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungNachHaltungspunktRef nachHaltungspunktRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungVonHaltungspunktRef vonHaltungspunktRefField;
        
        private string tIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Letzte_Aenderung {
            get {
                return this.letzte_AenderungField;
            }
            set {
                this.letzte_AenderungField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungDatenherrRef DatenherrRef {
            get {
                return this.datenherrRefField;
            }
            set {
                this.datenherrRefField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungDatenlieferantRef DatenlieferantRef {
            get {
                return this.datenlieferantRefField;
            }
            set {
                this.datenlieferantRefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Bemerkung {
            get {
                return this.bemerkungField;
            }
            set {
                this.bemerkungField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Bezeichnung {
            get {
                return this.bezeichnungField;
            }
            set {
                this.bezeichnungField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungAbwasserbauwerkRef AbwasserbauwerkRef {
            get {
                return this.abwasserbauwerkRefField;
            }
            set {
                this.abwasserbauwerkRefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Fliesszeit_Trockenwetter {
            get {
                return this.fliesszeit_TrockenwetterField;
            }
            set {
                this.fliesszeit_TrockenwetterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Hydr_Belastung_Ist {
            get {
                return this.hydr_Belastung_IstField;
            }
            set {
                this.hydr_Belastung_IstField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungInnenschutz Innenschutz {
            get {
                return this.innenschutzField;
            }
            set {
                this.innenschutzField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InnenschutzSpecified {
            get {
                return this.innenschutzFieldSpecified;
            }
            set {
                this.innenschutzFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double LaengeEffektiv {
            get {
                return this.laengeEffektivField;
            }
            set {
                this.laengeEffektivField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LaengeEffektivSpecified {
            get {
                return this.laengeEffektivFieldSpecified;
            }
            set {
                this.laengeEffektivFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungLagebestimmung Lagebestimmung {
            get {
                return this.lagebestimmungField;
            }
            set {
                this.lagebestimmungField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LagebestimmungSpecified {
            get {
                return this.lagebestimmungFieldSpecified;
            }
            set {
                this.lagebestimmungFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungLeckschutz Leckschutz {
            get {
                return this.leckschutzField;
            }
            set {
                this.leckschutzField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LeckschutzSpecified {
            get {
                return this.leckschutzFieldSpecified;
            }
            set {
                this.leckschutzFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Lichte_Hoehe {
            get {
                return this.lichte_HoeheField;
            }
            set {
                this.lichte_HoeheField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungMaterial Material {
            get {
                return this.materialField;
            }
            set {
                this.materialField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaterialSpecified {
            get {
                return this.materialFieldSpecified;
            }
            set {
                this.materialFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Plangefaelle {
            get {
                return this.plangefaelleField;
            }
            set {
                this.plangefaelleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Reibungsbeiwert {
            get {
                return this.reibungsbeiwertField;
            }
            set {
                this.reibungsbeiwertField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungReliner_Art Reliner_Art {
            get {
                return this.reliner_ArtField;
            }
            set {
                this.reliner_ArtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Reliner_ArtSpecified {
            get {
                return this.reliner_ArtFieldSpecified;
            }
            set {
                this.reliner_ArtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungReliner_Bautechnik Reliner_Bautechnik {
            get {
                return this.reliner_BautechnikField;
            }
            set {
                this.reliner_BautechnikField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Reliner_BautechnikSpecified {
            get {
                return this.reliner_BautechnikFieldSpecified;
            }
            set {
                this.reliner_BautechnikFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungReliner_Material Reliner_Material {
            get {
                return this.reliner_MaterialField;
            }
            set {
                this.reliner_MaterialField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Reliner_MaterialSpecified {
            get {
                return this.reliner_MaterialFieldSpecified;
            }
            set {
                this.reliner_MaterialFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Reliner_Nennweite {
            get {
                return this.reliner_NennweiteField;
            }
            set {
                this.reliner_NennweiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Ringsteifigkeit {
            get {
                return this.ringsteifigkeitField;
            }
            set {
                this.ringsteifigkeitField = value;
            }
        }
        
        /// <remarks/>
        public Base_LV95Polyline Verlauf {
            get {
                return this.verlaufField;
            }
            set {
                this.verlaufField = value;
            }
        }
        
        /// <remarks/>
        public double Wandrauhigkeit {
            get {
                return this.wandrauhigkeitField;
            }
            set {
                this.wandrauhigkeitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WandrauhigkeitSpecified {
            get {
                return this.wandrauhigkeitFieldSpecified;
            }
            set {
                this.wandrauhigkeitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungRohrprofilRef RohrprofilRef {
            get {
                return this.rohrprofilRefField;
            }
            set {
                this.rohrprofilRefField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungNachHaltungspunktRef nachHaltungspunktRef {
            get {
                return this.nachHaltungspunktRefField;
            }
            set {
                this.nachHaltungspunktRefField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungVonHaltungspunktRef vonHaltungspunktRef {
            get {
                return this.vonHaltungspunktRefField;
            }
            set {
                this.vonHaltungspunktRefField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungDatenherrRef {
        
        private string rEFField;
        
        private string bIDField;
        
        private string oRDER_POSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF {
            get {
                return this.rEFField;
            }
            set {
                this.rEFField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID {
            get {
                return this.bIDField;
            }
            set {
                this.bIDField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungDatenlieferantRef {
        
        private string rEFField;
        
        private string bIDField;
        
        private string oRDER_POSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF {
            get {
                return this.rEFField;
            }
            set {
                this.rEFField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID {
            get {
                return this.bIDField;
            }
            set {
                this.bIDField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungAbwasserbauwerkRef {
        
        private string rEFField;
        
        private string bIDField;
        
        private string oRDER_POSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF {
            get {
                return this.rEFField;
            }
            set {
                this.rEFField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID {
            get {
                return this.bIDField;
            }
            set {
                this.bIDField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Base_LV95.Polyline", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class Base_LV95Polyline {
        
        private object[] pOLYLINEField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ARC", typeof(ArcPoint), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("COORD", typeof(CoordValue), IsNullable=false)]
        public object[] POLYLINE {
            get {
                return this.pOLYLINEField;
            }
            set {
                this.pOLYLINEField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungRohrprofilRef {
        
        private string rEFField;
        
        private string bIDField;
        
        private string oRDER_POSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF {
            get {
                return this.rEFField;
            }
            set {
                this.rEFField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID {
            get {
                return this.bIDField;
            }
            set {
                this.bIDField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungNachHaltungspunktRef {
        
        private string rEFField;
        
        private string bIDField;
        
        private string oRDER_POSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF {
            get {
                return this.rEFField;
            }
            set {
                this.rEFField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID {
            get {
                return this.bIDField;
            }
            set {
                this.bIDField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungVonHaltungspunktRef {
        
        private string rEFField;
        
        private string bIDField;
        
        private string oRDER_POSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF {
            get {
                return this.rEFField;
            }
            set {
                this.rEFField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID {
            get {
                return this.bIDField;
            }
            set {
                this.bIDField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Haltung_Alternativverlauf", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltung_Alternativverlauf {
        
        private Base_LV95Polyline verlaufField;
        
        private SIA405_Base_Abwasser_LV95Plantyp plantypField;
        
        private bool plantypFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltung_AlternativverlaufHaltungRef haltungRefField;
        
        private string tIDField;
        
        /// <remarks/>
        public Base_LV95Polyline Verlauf {
            get {
                return this.verlaufField;
            }
            set {
                this.verlaufField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_Base_Abwasser_LV95Plantyp Plantyp {
            get {
                return this.plantypField;
            }
            set {
                this.plantypField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PlantypSpecified {
            get {
                return this.plantypFieldSpecified;
            }
            set {
                this.plantypFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltung_AlternativverlaufHaltungRef HaltungRef {
            get {
                return this.haltungRefField;
            }
            set {
                this.haltungRefField = value;
            }
        }
        
        /// <remarks/>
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
}
