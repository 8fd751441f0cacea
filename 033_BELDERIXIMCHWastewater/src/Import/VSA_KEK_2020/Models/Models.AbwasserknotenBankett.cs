using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models
{
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Abwasserbauwerk_Symbol", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserbauwerk_Symbol {
        
        private Base_LV95LKoord symbolPosField;
        
        private double symbolOriField;
        
        private SIA405_Base_Abwasser_LV95Plantyp plantypField;
        
        private double symbolskalierungLaengsField;
        
        private bool symbolskalierungLaengsFieldSpecified;
        
        private double symbolskalierungHochField;
        
        private bool symbolskalierungHochFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserbauwerk_SymbolAbwasserbauwerkRef abwasserbauwerkRefField;
        
        private string tIDField;
        
        /// <remarks/>
        public Base_LV95LKoord SymbolPos {
            get {
                return this.symbolPosField;
            }
            set {
                this.symbolPosField = value;
            }
        }
        
        /// <remarks/>
        public double SymbolOri {
            get {
                return this.symbolOriField;
            }
            set {
                this.symbolOriField = value;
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
        public double SymbolskalierungLaengs {
            get {
                return this.symbolskalierungLaengsField;
            }
            set {
                this.symbolskalierungLaengsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SymbolskalierungLaengsSpecified {
            get {
                return this.symbolskalierungLaengsFieldSpecified;
            }
            set {
                this.symbolskalierungLaengsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double SymbolskalierungHoch {
            get {
                return this.symbolskalierungHochField;
            }
            set {
                this.symbolskalierungHochField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SymbolskalierungHochSpecified {
            get {
                return this.symbolskalierungHochFieldSpecified;
            }
            set {
                this.symbolskalierungHochFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserbauwerk_SymbolAbwasserbauwerkRef AbwasserbauwerkRef {
            get {
                return this.abwasserbauwerkRefField;
            }
            set {
                this.abwasserbauwerkRefField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Base_LV95.LKoord", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class Base_LV95LKoord {
        
        private CoordValue cOORDField;
        
        /// <remarks/>
        public CoordValue COORD {
            get {
                return this.cOORDField;
            }
            set {
                this.cOORDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class CoordValue {
        
        private double c1Field;
        
        private double c2Field;
        
        private bool c2FieldSpecified;
        
        private double c3Field;
        
        private bool c3FieldSpecified;
        
        /// <remarks/>
        public double C1 {
            get {
                return this.c1Field;
            }
            set {
                this.c1Field = value;
            }
        }
        
        /// <remarks/>
        public double C2 {
            get {
                return this.c2Field;
            }
            set {
                this.c2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool C2Specified {
            get {
                return this.c2FieldSpecified;
            }
            set {
                this.c2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double C3 {
            get {
                return this.c3Field;
            }
            set {
                this.c3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool C3Specified {
            get {
                return this.c3FieldSpecified;
            }
            set {
                this.c3FieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserbauwerk_SymbolAbwasserbauwerkRef {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Abwasserbauwerk_Text", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserbauwerk_Text {
        
        private Base_LV95LKoord textPosField;
        
        private double textOriField;
        
        private INTERLISHALIGNMENT textHAliField;
        
        private INTERLISVALIGNMENT textVAliField;
        
        private SIA405_Base_Abwasser_LV95Plantyp plantypField;
        
        private string textinhaltField;
        
        private string bemerkungField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserbauwerk_TextAbwasserbauwerkRef abwasserbauwerkRefField;
        
        private string tIDField;
        
        /// <remarks/>
        public Base_LV95LKoord TextPos {
            get {
                return this.textPosField;
            }
            set {
                this.textPosField = value;
            }
        }
        
        /// <remarks/>
        public double TextOri {
            get {
                return this.textOriField;
            }
            set {
                this.textOriField = value;
            }
        }
        
        /// <remarks/>
        public INTERLISHALIGNMENT TextHAli {
            get {
                return this.textHAliField;
            }
            set {
                this.textHAliField = value;
            }
        }
        
        /// <remarks/>
        public INTERLISVALIGNMENT TextVAli {
            get {
                return this.textVAliField;
            }
            set {
                this.textVAliField = value;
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
        public string Textinhalt {
            get {
                return this.textinhaltField;
            }
            set {
                this.textinhaltField = value;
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
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserbauwerk_TextAbwasserbauwerkRef AbwasserbauwerkRef {
            get {
                return this.abwasserbauwerkRefField;
            }
            set {
                this.abwasserbauwerkRefField = value;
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
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserbauwerk_TextAbwasserbauwerkRef {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Abwasserknoten", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserknoten {
        
        private string letzte_AenderungField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserknotenDatenherrRef datenherrRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserknotenDatenlieferantRef datenlieferantRefField;
        
        private string bemerkungField;
        
        private string bezeichnungField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserknotenAbwasserbauwerkRef abwasserbauwerkRefField;
        
        private string aRA_NrField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserknotenFunktion_Knoten_Melioration funktion_Knoten_MeliorationField;
        
        private bool funktion_Knoten_MeliorationFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserknotenHoehengenauigkeit hoehengenauigkeitField;
        
        private bool hoehengenauigkeitFieldSpecified;
        
        private Base_LV95LKoord lageField;
        
        private double rueckstaukote_IstField;
        
        private bool rueckstaukote_IstFieldSpecified;
        
        private double sohlenkoteField;
        
        private bool sohlenkoteFieldSpecified;
        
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
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserknotenDatenherrRef DatenherrRef {
            get {
                return this.datenherrRefField;
            }
            set {
                this.datenherrRefField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserknotenDatenlieferantRef DatenlieferantRef {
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
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserknotenAbwasserbauwerkRef AbwasserbauwerkRef {
            get {
                return this.abwasserbauwerkRefField;
            }
            set {
                this.abwasserbauwerkRefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ARA_Nr {
            get {
                return this.aRA_NrField;
            }
            set {
                this.aRA_NrField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserknotenFunktion_Knoten_Melioration Funktion_Knoten_Melioration {
            get {
                return this.funktion_Knoten_MeliorationField;
            }
            set {
                this.funktion_Knoten_MeliorationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Funktion_Knoten_MeliorationSpecified {
            get {
                return this.funktion_Knoten_MeliorationFieldSpecified;
            }
            set {
                this.funktion_Knoten_MeliorationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserknotenHoehengenauigkeit Hoehengenauigkeit {
            get {
                return this.hoehengenauigkeitField;
            }
            set {
                this.hoehengenauigkeitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HoehengenauigkeitSpecified {
            get {
                return this.hoehengenauigkeitFieldSpecified;
            }
            set {
                this.hoehengenauigkeitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public Base_LV95LKoord Lage {
            get {
                return this.lageField;
            }
            set {
                this.lageField = value;
            }
        }
        
        /// <remarks/>
        public double Rueckstaukote_Ist {
            get {
                return this.rueckstaukote_IstField;
            }
            set {
                this.rueckstaukote_IstField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Rueckstaukote_IstSpecified {
            get {
                return this.rueckstaukote_IstFieldSpecified;
            }
            set {
                this.rueckstaukote_IstFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double Sohlenkote {
            get {
                return this.sohlenkoteField;
            }
            set {
                this.sohlenkoteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SohlenkoteSpecified {
            get {
                return this.sohlenkoteFieldSpecified;
            }
            set {
                this.sohlenkoteFieldSpecified = value;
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
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserknotenDatenherrRef {
        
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
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserknotenDatenlieferantRef {
        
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
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserknotenAbwasserbauwerkRef {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Bankett", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserBankett {
        
        private string letzte_AenderungField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserBankettDatenherrRef datenherrRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserBankettDatenlieferantRef datenlieferantRefField;
        
        private string bemerkungField;
        
        private string bezeichnungField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserBankettInstandstellung instandstellungField;
        
        private bool instandstellungFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserBankettAbwasserbauwerkRef abwasserbauwerkRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserBankettArt artField;
        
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
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserBankettDatenherrRef DatenherrRef {
            get {
                return this.datenherrRefField;
            }
            set {
                this.datenherrRefField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserBankettDatenlieferantRef DatenlieferantRef {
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
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserBankettInstandstellung Instandstellung {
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
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserBankettAbwasserbauwerkRef AbwasserbauwerkRef {
            get {
                return this.abwasserbauwerkRefField;
            }
            set {
                this.abwasserbauwerkRefField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserBankettArt Art {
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
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserBankettDatenherrRef {
        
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
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserBankettDatenlieferantRef {
        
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
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserBankettAbwasserbauwerkRef {
        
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
}
