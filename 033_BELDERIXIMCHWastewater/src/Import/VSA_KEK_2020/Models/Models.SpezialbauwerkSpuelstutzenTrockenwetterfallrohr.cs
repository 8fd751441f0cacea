namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Spezialbauwerk", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerk {
        
        private string letzte_AenderungField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkDatenherrRef datenherrRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkDatenlieferantRef datenlieferantRefField;
        
        private string aktenField;
        
        private string baujahrField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkBaulicherZustand baulicherZustandField;
        
        private bool baulicherZustandFieldSpecified;
        
        private string baulosField;
        
        private string bemerkungField;
        
        private string bezeichnungField;
        
        private double bruttokostenField;
        
        private bool bruttokostenFieldSpecified;
        
        private Base_LV95Surface detailgeometrieField;
        
        private string ersatzjahrField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkFinanzierung finanzierungField;
        
        private bool finanzierungFieldSpecified;
        
        private double inspektionsintervallField;
        
        private bool inspektionsintervallFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkSanierungsbedarf sanierungsbedarfField;
        
        private bool sanierungsbedarfFieldSpecified;
        
        private string standortnameField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserStatus statusField;
        
        private double subventionenField;
        
        private bool subventionenFieldSpecified;
        
        private string wBW_BasisjahrField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkWBW_Bauart wBW_BauartField;
        
        private bool wBW_BauartFieldSpecified;
        
        private double wiederbeschaffungswertField;
        
        private bool wiederbeschaffungswertFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkZugaenglichkeit zugaenglichkeitField;
        
        private bool zugaenglichkeitFieldSpecified;
        
        private string zustandserhebung_JahrField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkBetreiberRef betreiberRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkEigentuemerRef eigentuemerRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkHauptdeckelRef hauptdeckelRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkAmphibienausstieg amphibienausstiegField;
        
        private bool amphibienausstiegFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkBypass bypassField;
        
        private bool bypassFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkFunktion funktionField;
        
        private bool funktionFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkInterventionsmoeglichkeit interventionsmoeglichkeitField;
        
        private bool interventionsmoeglichkeitFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkNotueberlauf notueberlaufField;
        
        private bool notueberlaufFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkRegenbecken_Anordnung regenbecken_AnordnungField;
        
        private bool regenbecken_AnordnungFieldSpecified;
        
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
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkDatenherrRef DatenherrRef {
            get {
                return this.datenherrRefField;
            }
            set {
                this.datenherrRefField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkDatenlieferantRef DatenlieferantRef {
            get {
                return this.datenlieferantRefField;
            }
            set {
                this.datenlieferantRefField = value;
            }
        }
        
        /// <remarks/>
        public string Akten {
            get {
                return this.aktenField;
            }
            set {
                this.aktenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Baujahr {
            get {
                return this.baujahrField;
            }
            set {
                this.baujahrField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkBaulicherZustand BaulicherZustand {
            get {
                return this.baulicherZustandField;
            }
            set {
                this.baulicherZustandField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BaulicherZustandSpecified {
            get {
                return this.baulicherZustandFieldSpecified;
            }
            set {
                this.baulicherZustandFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Baulos {
            get {
                return this.baulosField;
            }
            set {
                this.baulosField = value;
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
        public double Bruttokosten {
            get {
                return this.bruttokostenField;
            }
            set {
                this.bruttokostenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BruttokostenSpecified {
            get {
                return this.bruttokostenFieldSpecified;
            }
            set {
                this.bruttokostenFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public Base_LV95Surface Detailgeometrie {
            get {
                return this.detailgeometrieField;
            }
            set {
                this.detailgeometrieField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Ersatzjahr {
            get {
                return this.ersatzjahrField;
            }
            set {
                this.ersatzjahrField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkFinanzierung Finanzierung {
            get {
                return this.finanzierungField;
            }
            set {
                this.finanzierungField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FinanzierungSpecified {
            get {
                return this.finanzierungFieldSpecified;
            }
            set {
                this.finanzierungFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double Inspektionsintervall {
            get {
                return this.inspektionsintervallField;
            }
            set {
                this.inspektionsintervallField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InspektionsintervallSpecified {
            get {
                return this.inspektionsintervallFieldSpecified;
            }
            set {
                this.inspektionsintervallFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkSanierungsbedarf Sanierungsbedarf {
            get {
                return this.sanierungsbedarfField;
            }
            set {
                this.sanierungsbedarfField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SanierungsbedarfSpecified {
            get {
                return this.sanierungsbedarfFieldSpecified;
            }
            set {
                this.sanierungsbedarfFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Standortname {
            get {
                return this.standortnameField;
            }
            set {
                this.standortnameField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public double Subventionen {
            get {
                return this.subventionenField;
            }
            set {
                this.subventionenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubventionenSpecified {
            get {
                return this.subventionenFieldSpecified;
            }
            set {
                this.subventionenFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string WBW_Basisjahr {
            get {
                return this.wBW_BasisjahrField;
            }
            set {
                this.wBW_BasisjahrField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkWBW_Bauart WBW_Bauart {
            get {
                return this.wBW_BauartField;
            }
            set {
                this.wBW_BauartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WBW_BauartSpecified {
            get {
                return this.wBW_BauartFieldSpecified;
            }
            set {
                this.wBW_BauartFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double Wiederbeschaffungswert {
            get {
                return this.wiederbeschaffungswertField;
            }
            set {
                this.wiederbeschaffungswertField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WiederbeschaffungswertSpecified {
            get {
                return this.wiederbeschaffungswertFieldSpecified;
            }
            set {
                this.wiederbeschaffungswertFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkZugaenglichkeit Zugaenglichkeit {
            get {
                return this.zugaenglichkeitField;
            }
            set {
                this.zugaenglichkeitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZugaenglichkeitSpecified {
            get {
                return this.zugaenglichkeitFieldSpecified;
            }
            set {
                this.zugaenglichkeitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Zustandserhebung_Jahr {
            get {
                return this.zustandserhebung_JahrField;
            }
            set {
                this.zustandserhebung_JahrField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkBetreiberRef BetreiberRef {
            get {
                return this.betreiberRefField;
            }
            set {
                this.betreiberRefField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkEigentuemerRef EigentuemerRef {
            get {
                return this.eigentuemerRefField;
            }
            set {
                this.eigentuemerRefField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkHauptdeckelRef HauptdeckelRef {
            get {
                return this.hauptdeckelRefField;
            }
            set {
                this.hauptdeckelRefField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkAmphibienausstieg Amphibienausstieg {
            get {
                return this.amphibienausstiegField;
            }
            set {
                this.amphibienausstiegField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmphibienausstiegSpecified {
            get {
                return this.amphibienausstiegFieldSpecified;
            }
            set {
                this.amphibienausstiegFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkBypass Bypass {
            get {
                return this.bypassField;
            }
            set {
                this.bypassField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BypassSpecified {
            get {
                return this.bypassFieldSpecified;
            }
            set {
                this.bypassFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkFunktion Funktion {
            get {
                return this.funktionField;
            }
            set {
                this.funktionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FunktionSpecified {
            get {
                return this.funktionFieldSpecified;
            }
            set {
                this.funktionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkInterventionsmoeglichkeit Interventionsmoeglichkeit {
            get {
                return this.interventionsmoeglichkeitField;
            }
            set {
                this.interventionsmoeglichkeitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InterventionsmoeglichkeitSpecified {
            get {
                return this.interventionsmoeglichkeitFieldSpecified;
            }
            set {
                this.interventionsmoeglichkeitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkNotueberlauf Notueberlauf {
            get {
                return this.notueberlaufField;
            }
            set {
                this.notueberlaufField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NotueberlaufSpecified {
            get {
                return this.notueberlaufFieldSpecified;
            }
            set {
                this.notueberlaufFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkRegenbecken_Anordnung Regenbecken_Anordnung {
            get {
                return this.regenbecken_AnordnungField;
            }
            set {
                this.regenbecken_AnordnungField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Regenbecken_AnordnungSpecified {
            get {
                return this.regenbecken_AnordnungFieldSpecified;
            }
            set {
                this.regenbecken_AnordnungFieldSpecified = value;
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
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkDatenherrRef {
        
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
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkDatenlieferantRef {
        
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
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkBetreiberRef {
        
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
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkEigentuemerRef {
        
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
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerkHauptdeckelRef {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Spuelstutzen", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpuelstutzen {
        
        private string letzte_AenderungField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpuelstutzenDatenherrRef datenherrRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpuelstutzenDatenlieferantRef datenlieferantRefField;
        
        private string bemerkungField;
        
        private string bezeichnungField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpuelstutzenInstandstellung instandstellungField;
        
        private bool instandstellungFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpuelstutzenAbwasserbauwerkRef abwasserbauwerkRefField;
        
        private Base_LV95LKoord lageField;
        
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
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpuelstutzenDatenherrRef DatenherrRef {
            get {
                return this.datenherrRefField;
            }
            set {
                this.datenherrRefField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpuelstutzenDatenlieferantRef DatenlieferantRef {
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
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpuelstutzenInstandstellung Instandstellung {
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
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpuelstutzenAbwasserbauwerkRef AbwasserbauwerkRef {
            get {
                return this.abwasserbauwerkRefField;
            }
            set {
                this.abwasserbauwerkRefField = value;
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
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpuelstutzenDatenherrRef {
        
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
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpuelstutzenDatenlieferantRef {
        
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
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpuelstutzenAbwasserbauwerkRef {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Trockenwetterfallrohr", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterfallrohr {
        
        private string letzte_AenderungField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterfallrohrDatenherrRef datenherrRefField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterfallrohrDatenlieferantRef datenlieferantRefField;
        
        private string bemerkungField;
        
        private string bezeichnungField;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterfallrohrInstandstellung instandstellungField;
        
        private bool instandstellungFieldSpecified;
        
        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterfallrohrAbwasserbauwerkRef abwasserbauwerkRefField;
        
        private string durchmesserField;
        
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
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterfallrohrDatenherrRef DatenherrRef {
            get {
                return this.datenherrRefField;
            }
            set {
                this.datenherrRefField = value;
            }
        }
        
        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterfallrohrDatenlieferantRef DatenlieferantRef {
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
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterfallrohrInstandstellung Instandstellung {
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
        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterfallrohrAbwasserbauwerkRef AbwasserbauwerkRef {
            get {
                return this.abwasserbauwerkRefField;
            }
            set {
                this.abwasserbauwerkRefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Durchmesser {
            get {
                return this.durchmesserField;
            }
            set {
                this.durchmesserField = value;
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
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterfallrohrDatenherrRef {
        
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
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterfallrohrDatenlieferantRef {
        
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
    public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterfallrohrAbwasserbauwerkRef {
        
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
