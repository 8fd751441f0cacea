using System.Xml.Serialization;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Deckel", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckel
    {

        private string letzte_AenderungField;

        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelDatenherrRef datenherrRefField;

        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelDatenlieferantRef datenlieferantRefField;

        private string bemerkungField;

        private string bezeichnungField;

        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelInstandstellung instandstellungField;

        private bool instandstellungFieldSpecified;

        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelAbwasserbauwerkRef abwasserbauwerkRefField;

        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelDeckelform deckelformField;

        private bool deckelformFieldSpecified;

        private string durchmesserField;

        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelEntlueftung entlueftungField;

        private bool entlueftungFieldSpecified;

        private string fabrikatField;

        private double koteField;

        private bool koteFieldSpecified;

        private Base_LV95LKoord lageField;

        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelLagegenauigkeit lagegenauigkeitField;

        private bool lagegenauigkeitFieldSpecified;

        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelMaterial materialField;

        private bool materialFieldSpecified;

        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelSchlammeimer schlammeimerField;

        private bool schlammeimerFieldSpecified;

        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelVerschluss verschlussField;

        private bool verschlussFieldSpecified;

        private string tIDField;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "normalizedString")]
        public string Letzte_Aenderung
        {
            get
            {
                return this.letzte_AenderungField;
            }
            set
            {
                this.letzte_AenderungField = value;
            }
        }

        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelDatenherrRef DatenherrRef
        {
            get
            {
                return this.datenherrRefField;
            }
            set
            {
                this.datenherrRefField = value;
            }
        }

        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelDatenlieferantRef DatenlieferantRef
        {
            get
            {
                return this.datenlieferantRefField;
            }
            set
            {
                this.datenlieferantRefField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "normalizedString")]
        public string Bemerkung
        {
            get
            {
                return this.bemerkungField;
            }
            set
            {
                this.bemerkungField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "normalizedString")]
        public string Bezeichnung
        {
            get
            {
                return this.bezeichnungField;
            }
            set
            {
                this.bezeichnungField = value;
            }
        }

        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelInstandstellung Instandstellung
        {
            get
            {
                return this.instandstellungField;
            }
            set
            {
                this.instandstellungField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InstandstellungSpecified
        {
            get
            {
                return this.instandstellungFieldSpecified;
            }
            set
            {
                this.instandstellungFieldSpecified = value;
            }
        }

        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelAbwasserbauwerkRef AbwasserbauwerkRef
        {
            get
            {
                return this.abwasserbauwerkRefField;
            }
            set
            {
                this.abwasserbauwerkRefField = value;
            }
        }

        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelDeckelform Deckelform
        {
            get
            {
                return this.deckelformField;
            }
            set
            {
                this.deckelformField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeckelformSpecified
        {
            get
            {
                return this.deckelformFieldSpecified;
            }
            set
            {
                this.deckelformFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string Durchmesser
        {
            get
            {
                return this.durchmesserField;
            }
            set
            {
                this.durchmesserField = value;
            }
        }

        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelEntlueftung Entlueftung
        {
            get
            {
                return this.entlueftungField;
            }
            set
            {
                this.entlueftungField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EntlueftungSpecified
        {
            get
            {
                return this.entlueftungFieldSpecified;
            }
            set
            {
                this.entlueftungFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "normalizedString")]
        public string Fabrikat
        {
            get
            {
                return this.fabrikatField;
            }
            set
            {
                this.fabrikatField = value;
            }
        }

        public double Kote
        {
            get
            {
                return this.koteField;
            }
            set
            {
                this.koteField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KoteSpecified
        {
            get
            {
                return this.koteFieldSpecified;
            }
            set
            {
                this.koteFieldSpecified = value;
            }
        }

        public Base_LV95LKoord Lage
        {
            get
            {
                return this.lageField;
            }
            set
            {
                this.lageField = value;
            }
        }

        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelLagegenauigkeit Lagegenauigkeit
        {
            get
            {
                return this.lagegenauigkeitField;
            }
            set
            {
                this.lagegenauigkeitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LagegenauigkeitSpecified
        {
            get
            {
                return this.lagegenauigkeitFieldSpecified;
            }
            set
            {
                this.lagegenauigkeitFieldSpecified = value;
            }
        }

        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelMaterial Material
        {
            get
            {
                return this.materialField;
            }
            set
            {
                this.materialField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaterialSpecified
        {
            get
            {
                return this.materialFieldSpecified;
            }
            set
            {
                this.materialFieldSpecified = value;
            }
        }

        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelSchlammeimer Schlammeimer
        {
            get
            {
                return this.schlammeimerField;
            }
            set
            {
                this.schlammeimerField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SchlammeimerSpecified
        {
            get
            {
                return this.schlammeimerFieldSpecified;
            }
            set
            {
                this.schlammeimerFieldSpecified = value;
            }
        }

        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelVerschluss Verschluss
        {
            get
            {
                return this.verschlussField;
            }
            set
            {
                this.verschlussField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VerschlussSpecified
        {
            get
            {
                return this.verschlussFieldSpecified;
            }
            set
            {
                this.verschlussFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID
        {
            get
            {
                return this.tIDField;
            }
            set
            {
                this.tIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelDatenherrRef
    {

        private string rEFField;

        private string bIDField;

        private string oRDER_POSField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF
        {
            get
            {
                return this.rEFField;
            }
            set
            {
                this.rEFField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID
        {
            get
            {
                return this.bIDField;
            }
            set
            {
                this.bIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "positiveInteger")]
        public string ORDER_POS
        {
            get
            {
                return this.oRDER_POSField;
            }
            set
            {
                this.oRDER_POSField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelDatenlieferantRef
    {

        private string rEFField;

        private string bIDField;

        private string oRDER_POSField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF
        {
            get
            {
                return this.rEFField;
            }
            set
            {
                this.rEFField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID
        {
            get
            {
                return this.bIDField;
            }
            set
            {
                this.bIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "positiveInteger")]
        public string ORDER_POS
        {
            get
            {
                return this.oRDER_POSField;
            }
            set
            {
                this.oRDER_POSField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckelAbwasserbauwerkRef
    {

        private string rEFField;

        private string bIDField;

        private string oRDER_POSField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF
        {
            get
            {
                return this.rEFField;
            }
            set
            {
                this.rEFField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID
        {
            get
            {
                return this.bIDField;
            }
            set
            {
                this.bIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "positiveInteger")]
        public string ORDER_POS
        {
            get
            {
                return this.oRDER_POSField;
            }
            set
            {
                this.oRDER_POSField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Einleitstelle", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelle
    {

        private string letzte_AenderungField;

        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleDatenherrRef datenherrRefField;

        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleDatenlieferantRef datenlieferantRefField;

        private string aktenField;

        private string baujahrField;

        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleBaulicherZustand baulicherZustandField;

        private bool baulicherZustandFieldSpecified;

        private string baulosField;

        private string bemerkungField;

        private string bezeichnungField;

        private double bruttokostenField;

        private bool bruttokostenFieldSpecified;

        private Base_LV95Surface detailgeometrieField;

        private string ersatzjahrField;

        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleFinanzierung finanzierungField;

        private bool finanzierungFieldSpecified;

        private double inspektionsintervallField;

        private bool inspektionsintervallFieldSpecified;

        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleSanierungsbedarf sanierungsbedarfField;

        private bool sanierungsbedarfFieldSpecified;

        private string standortnameField;

        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserStatus statusField;

        private double subventionenField;

        private bool subventionenFieldSpecified;

        private string wBW_BasisjahrField;

        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleWBW_Bauart wBW_BauartField;

        private bool wBW_BauartFieldSpecified;

        private double wiederbeschaffungswertField;

        private bool wiederbeschaffungswertFieldSpecified;

        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleZugaenglichkeit zugaenglichkeitField;

        private bool zugaenglichkeitFieldSpecified;

        private string zustandserhebung_JahrField;

        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleBetreiberRef betreiberRefField;

        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleEigentuemerRef eigentuemerRefField;

        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleHauptdeckelRef hauptdeckelRefField;

        private string gewaesserabschnitt_KantonField;

        private string gewaesserlaufnummerField;

        private double hochwasserkoteField;

        private bool hochwasserkoteFieldSpecified;

        private SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleRelevanz relevanzField;

        private bool relevanzFieldSpecified;

        private double terrainkoteField;

        private bool terrainkoteFieldSpecified;

        private double wasserspiegel_HydraulikField;

        private bool wasserspiegel_HydraulikFieldSpecified;

        private string tIDField;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "normalizedString")]
        public string Letzte_Aenderung
        {
            get
            {
                return this.letzte_AenderungField;
            }
            set
            {
                this.letzte_AenderungField = value;
            }
        }

        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleDatenherrRef DatenherrRef
        {
            get
            {
                return this.datenherrRefField;
            }
            set
            {
                this.datenherrRefField = value;
            }
        }

        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleDatenlieferantRef DatenlieferantRef
        {
            get
            {
                return this.datenlieferantRefField;
            }
            set
            {
                this.datenlieferantRefField = value;
            }
        }

        public string Akten
        {
            get
            {
                return this.aktenField;
            }
            set
            {
                this.aktenField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string Baujahr
        {
            get
            {
                return this.baujahrField;
            }
            set
            {
                this.baujahrField = value;
            }
        }

        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleBaulicherZustand BaulicherZustand
        {
            get
            {
                return this.baulicherZustandField;
            }
            set
            {
                this.baulicherZustandField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BaulicherZustandSpecified
        {
            get
            {
                return this.baulicherZustandFieldSpecified;
            }
            set
            {
                this.baulicherZustandFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "normalizedString")]
        public string Baulos
        {
            get
            {
                return this.baulosField;
            }
            set
            {
                this.baulosField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "normalizedString")]
        public string Bemerkung
        {
            get
            {
                return this.bemerkungField;
            }
            set
            {
                this.bemerkungField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "normalizedString")]
        public string Bezeichnung
        {
            get
            {
                return this.bezeichnungField;
            }
            set
            {
                this.bezeichnungField = value;
            }
        }

        public double Bruttokosten
        {
            get
            {
                return this.bruttokostenField;
            }
            set
            {
                this.bruttokostenField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BruttokostenSpecified
        {
            get
            {
                return this.bruttokostenFieldSpecified;
            }
            set
            {
                this.bruttokostenFieldSpecified = value;
            }
        }

        public Base_LV95Surface Detailgeometrie
        {
            get
            {
                return this.detailgeometrieField;
            }
            set
            {
                this.detailgeometrieField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string Ersatzjahr
        {
            get
            {
                return this.ersatzjahrField;
            }
            set
            {
                this.ersatzjahrField = value;
            }
        }

        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleFinanzierung Finanzierung
        {
            get
            {
                return this.finanzierungField;
            }
            set
            {
                this.finanzierungField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FinanzierungSpecified
        {
            get
            {
                return this.finanzierungFieldSpecified;
            }
            set
            {
                this.finanzierungFieldSpecified = value;
            }
        }

        public double Inspektionsintervall
        {
            get
            {
                return this.inspektionsintervallField;
            }
            set
            {
                this.inspektionsintervallField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InspektionsintervallSpecified
        {
            get
            {
                return this.inspektionsintervallFieldSpecified;
            }
            set
            {
                this.inspektionsintervallFieldSpecified = value;
            }
        }

        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleSanierungsbedarf Sanierungsbedarf
        {
            get
            {
                return this.sanierungsbedarfField;
            }
            set
            {
                this.sanierungsbedarfField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SanierungsbedarfSpecified
        {
            get
            {
                return this.sanierungsbedarfFieldSpecified;
            }
            set
            {
                this.sanierungsbedarfFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "normalizedString")]
        public string Standortname
        {
            get
            {
                return this.standortnameField;
            }
            set
            {
                this.standortnameField = value;
            }
        }

        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserStatus Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        public double Subventionen
        {
            get
            {
                return this.subventionenField;
            }
            set
            {
                this.subventionenField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubventionenSpecified
        {
            get
            {
                return this.subventionenFieldSpecified;
            }
            set
            {
                this.subventionenFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string WBW_Basisjahr
        {
            get
            {
                return this.wBW_BasisjahrField;
            }
            set
            {
                this.wBW_BasisjahrField = value;
            }
        }

        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleWBW_Bauart WBW_Bauart
        {
            get
            {
                return this.wBW_BauartField;
            }
            set
            {
                this.wBW_BauartField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WBW_BauartSpecified
        {
            get
            {
                return this.wBW_BauartFieldSpecified;
            }
            set
            {
                this.wBW_BauartFieldSpecified = value;
            }
        }

        public double Wiederbeschaffungswert
        {
            get
            {
                return this.wiederbeschaffungswertField;
            }
            set
            {
                this.wiederbeschaffungswertField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WiederbeschaffungswertSpecified
        {
            get
            {
                return this.wiederbeschaffungswertFieldSpecified;
            }
            set
            {
                this.wiederbeschaffungswertFieldSpecified = value;
            }
        }

        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleZugaenglichkeit Zugaenglichkeit
        {
            get
            {
                return this.zugaenglichkeitField;
            }
            set
            {
                this.zugaenglichkeitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZugaenglichkeitSpecified
        {
            get
            {
                return this.zugaenglichkeitFieldSpecified;
            }
            set
            {
                this.zugaenglichkeitFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string Zustandserhebung_Jahr
        {
            get
            {
                return this.zustandserhebung_JahrField;
            }
            set
            {
                this.zustandserhebung_JahrField = value;
            }
        }

        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleBetreiberRef BetreiberRef
        {
            get
            {
                return this.betreiberRefField;
            }
            set
            {
                this.betreiberRefField = value;
            }
        }

        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleEigentuemerRef EigentuemerRef
        {
            get
            {
                return this.eigentuemerRefField;
            }
            set
            {
                this.eigentuemerRefField = value;
            }
        }

        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleHauptdeckelRef HauptdeckelRef
        {
            get
            {
                return this.hauptdeckelRefField;
            }
            set
            {
                this.hauptdeckelRefField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "normalizedString")]
        public string Gewaesserabschnitt_Kanton
        {
            get
            {
                return this.gewaesserabschnitt_KantonField;
            }
            set
            {
                this.gewaesserabschnitt_KantonField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "normalizedString")]
        public string Gewaesserlaufnummer
        {
            get
            {
                return this.gewaesserlaufnummerField;
            }
            set
            {
                this.gewaesserlaufnummerField = value;
            }
        }

        public double Hochwasserkote
        {
            get
            {
                return this.hochwasserkoteField;
            }
            set
            {
                this.hochwasserkoteField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HochwasserkoteSpecified
        {
            get
            {
                return this.hochwasserkoteFieldSpecified;
            }
            set
            {
                this.hochwasserkoteFieldSpecified = value;
            }
        }

        public SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleRelevanz Relevanz
        {
            get
            {
                return this.relevanzField;
            }
            set
            {
                this.relevanzField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RelevanzSpecified
        {
            get
            {
                return this.relevanzFieldSpecified;
            }
            set
            {
                this.relevanzFieldSpecified = value;
            }
        }

        public double Terrainkote
        {
            get
            {
                return this.terrainkoteField;
            }
            set
            {
                this.terrainkoteField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TerrainkoteSpecified
        {
            get
            {
                return this.terrainkoteFieldSpecified;
            }
            set
            {
                this.terrainkoteFieldSpecified = value;
            }
        }

        public double Wasserspiegel_Hydraulik
        {
            get
            {
                return this.wasserspiegel_HydraulikField;
            }
            set
            {
                this.wasserspiegel_HydraulikField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Wasserspiegel_HydraulikSpecified
        {
            get
            {
                return this.wasserspiegel_HydraulikFieldSpecified;
            }
            set
            {
                this.wasserspiegel_HydraulikFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID
        {
            get
            {
                return this.tIDField;
            }
            set
            {
                this.tIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleDatenherrRef
    {

        private string rEFField;

        private string bIDField;

        private string oRDER_POSField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF
        {
            get
            {
                return this.rEFField;
            }
            set
            {
                this.rEFField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID
        {
            get
            {
                return this.bIDField;
            }
            set
            {
                this.bIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "positiveInteger")]
        public string ORDER_POS
        {
            get
            {
                return this.oRDER_POSField;
            }
            set
            {
                this.oRDER_POSField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleDatenlieferantRef
    {

        private string rEFField;

        private string bIDField;

        private string oRDER_POSField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF
        {
            get
            {
                return this.rEFField;
            }
            set
            {
                this.rEFField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID
        {
            get
            {
                return this.bIDField;
            }
            set
            {
                this.bIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "positiveInteger")]
        public string ORDER_POS
        {
            get
            {
                return this.oRDER_POSField;
            }
            set
            {
                this.oRDER_POSField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "Base_LV95.Surface", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class Base_LV95Surface
    {

        private object[][][] sURFACEField;

        [System.Xml.Serialization.XmlArrayItemAttribute("BOUNDARY", IsNullable = false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("POLYLINE", IsNullable = false, NestingLevel = 1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARC", typeof(ArcPoint), IsNullable = false, NestingLevel = 2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("COORD", typeof(CoordValue), IsNullable = false, NestingLevel = 2)]
        public object[][][] SURFACE
        {
            get
            {
                return this.sURFACEField;
            }
            set
            {
                this.sURFACEField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class ArcPoint
    {

        private double c1Field;

        private double c2Field;

        private double c3Field;

        private bool c3FieldSpecified;

        private double a1Field;

        private double a2Field;

        private double rField;

        private bool rFieldSpecified;

        public double C1
        {
            get
            {
                return this.c1Field;
            }
            set
            {
                this.c1Field = value;
            }
        }

        public double C2
        {
            get
            {
                return this.c2Field;
            }
            set
            {
                this.c2Field = value;
            }
        }

        public double C3
        {
            get
            {
                return this.c3Field;
            }
            set
            {
                this.c3Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool C3Specified
        {
            get
            {
                return this.c3FieldSpecified;
            }
            set
            {
                this.c3FieldSpecified = value;
            }
        }

        public double A1
        {
            get
            {
                return this.a1Field;
            }
            set
            {
                this.a1Field = value;
            }
        }

        public double A2
        {
            get
            {
                return this.a2Field;
            }
            set
            {
                this.a2Field = value;
            }
        }

        public double R
        {
            get
            {
                return this.rField;
            }
            set
            {
                this.rField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RSpecified
        {
            get
            {
                return this.rFieldSpecified;
            }
            set
            {
                this.rFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Status", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class SIA405_ABWASSER_2020_LV95SIA405_AbwasserStatus
    {

        private string valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelleBetreiberRef
    {

        private string rEFField;

        private string bIDField;

        private string oRDER_POSField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF
        {
            get
            {
                return this.rEFField;
            }
            set
            {
                this.rEFField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID
        {
            get
            {
                return this.bIDField;
            }
            set
            {
                this.bIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "positiveInteger")]
        public string ORDER_POS
        {
            get
            {
                return this.oRDER_POSField;
            }
            set
            {
                this.oRDER_POSField = value;
            }
        }
    }
}
