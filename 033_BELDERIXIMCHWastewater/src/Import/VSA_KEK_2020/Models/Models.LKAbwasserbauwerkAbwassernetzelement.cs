namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Abwasserbauwerk_Text", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKAbwasserbauwerk_Text {
        
        private Base_LV95LKoord textPosField;
        
        private double textOriField;
        
        private INTERLISHALIGNMENT textHAliField;
        
        private INTERLISVALIGNMENT textVAliField;
        
        private SIA405_Base_Abwasser_LV95Plantyp plantypField;
        
        private string textinhaltField;
        
        private string bemerkungField;
        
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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Abwasserbauwerk", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKAbwasserbauwerk {
        
        private Base_LV95Surface detailgeometrieField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserStatus statusField;
        
        private string tIDField;
        
        public Base_LV95Surface Detailgeometrie {
            get {
                return this.detailgeometrieField;
            }
            set {
                this.detailgeometrieField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Abwassernetzelement_Abwasserbauwerk_Assoc", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKAbwassernetzelement_Abwasserbauwerk_Assoc {
        
        private string tIDField;
        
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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Abwassernetzelement", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKAbwassernetzelement {
        
        private string tIDField;
        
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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LK {
        
        private object[] itemsField;
        
        private string bIDField;

        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Abwasserbauwerk", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKAbwasserbauwerk))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Abwasserbauwerk_Betreiber_Assoc", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKAbwasserbauwerk_Betreiber_Assoc))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Abwasserbauwerk_Eigentuemer_Assoc", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKAbwasserbauwerk_Eigentuemer_Assoc))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Abwasserbauwerk_Hauptdeckel_Assoc", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKAbwasserbauwerk_Hauptdeckel_Assoc))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Abwasserbauwerk_Text", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKAbwasserbauwerk_Text))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Abwasserbauwerk_TextAssoc", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKAbwasserbauwerk_TextAssoc))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Abwasserknoten", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKAbwasserknoten))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Abwassernetzelement", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKAbwassernetzelement))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Abwassernetzelement_Abwasserbauwerk_Assoc", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKAbwassernetzelement_Abwasserbauwerk_Assoc))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Deckel", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKDeckel))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Einleitstelle", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKEinleitstelle))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Haltung", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKHaltung))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Haltung_Rohrprofil_Assoc", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKHaltung_Rohrprofil_Assoc))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Haltung_Text", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKHaltung_Text))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Haltung_TextAssoc", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKHaltung_TextAssoc))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Haltung_nachHaltungspunkt_Assoc", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKHaltung_nachHaltungspunkt_Assoc))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Haltung_vonHaltungspunkt_Assoc", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKHaltung_vonHaltungspunkt_Assoc))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Haltungspunkt", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKHaltungspunkt))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Haltungspunkt_Abwassernetzelement_Assoc", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKHaltungspunkt_Abwassernetzelement_Assoc))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Kanal", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKKanal))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Normschacht", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKNormschacht))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Rohrprofil", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKRohrprofil))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Spezialbauwerk", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKSpezialbauwerk))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Versickerungsanlage", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKVersickerungsanlage))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser {
        
        private object[] itemsField;
        
        private string bIDField;
        
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Abwasserbauwerk_Symbol", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserbauwerk_Symbol))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Abwasserbauwerk_Text", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserbauwerk_Text))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Abwasserknoten", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserknoten))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Bankett", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserBankett))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Deckel", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckel))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Einleitstelle", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelle))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Einstiegshilfe", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinstiegshilfe))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Haltung", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltung))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Haltung_Alternativverlauf", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltung_Alternativverlauf))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Haltung_Text", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltung_Text))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Haltungspunkt", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungspunkt))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Kanal", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanal))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Normschacht", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschacht))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Rohrprofil", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserRohrprofil))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Spezialbauwerk", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerk))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Spuelstutzen", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpuelstutzen))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Trockenwetterfallrohr", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterfallrohr))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Trockenwetterrinne", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterrinne))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Versickerungsanlage", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlage))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_Base_Abwasser_LV95.Administration.Organisation", typeof(SIA405_Base_Abwasser_LV95AdministrationOrganisation))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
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
    }
}
