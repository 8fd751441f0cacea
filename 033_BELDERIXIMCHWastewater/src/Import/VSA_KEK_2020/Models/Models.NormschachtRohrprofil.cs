namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalDatenlieferantRef {
    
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
public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalBetreiberRef {
    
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
public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalEigentuemerRef {
    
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
public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanalHauptdeckelRef {
    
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
[System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Normschacht", Namespace="http://www.interlis.ch/INTERLIS2.3")]
public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschacht {
    
    private string letzte_AenderungField;
    
    private SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtDatenherrRef datenherrRefField;
    
    private SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtDatenlieferantRef datenlieferantRefField;
    
    private string aktenField;
    
    private string baujahrField;
    
    private SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtBaulicherZustand baulicherZustandField;
    
    private bool baulicherZustandFieldSpecified;
    
    private string baulosField;
    
    private string bemerkungField;
    
    private string bezeichnungField;
    
    private double bruttokostenField;
    
    private bool bruttokostenFieldSpecified;
    
    private Base_LV95Surface detailgeometrieField;
    
    private string ersatzjahrField;
    
    private SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtFinanzierung finanzierungField;
    
    private bool finanzierungFieldSpecified;
    
    private double inspektionsintervallField;
    
    private bool inspektionsintervallFieldSpecified;
    
    private SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtSanierungsbedarf sanierungsbedarfField;
    
    private bool sanierungsbedarfFieldSpecified;
    
    private string standortnameField;
    
    private SIA405_ABWASSER_2020_LV95SIA405_AbwasserStatus statusField;
    
    private double subventionenField;
    
    private bool subventionenFieldSpecified;
    
    private string wBW_BasisjahrField;
    
    private SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtWBW_Bauart wBW_BauartField;
    
    private bool wBW_BauartFieldSpecified;
    
    private double wiederbeschaffungswertField;
    
    private bool wiederbeschaffungswertFieldSpecified;
    
    private SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtZugaenglichkeit zugaenglichkeitField;
    
    private bool zugaenglichkeitFieldSpecified;
    
    private string zustandserhebung_JahrField;
    
    private SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtBetreiberRef betreiberRefField;
    
    private SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtEigentuemerRef eigentuemerRefField;
    
    private SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtHauptdeckelRef hauptdeckelRefField;
    
    private SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtAmphibienausstieg amphibienausstiegField;
    
    private bool amphibienausstiegFieldSpecified;
    
    private string dimension1Field;
    
    private string dimension2Field;
    
    private SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtFunktion funktionField;
    
    private bool funktionFieldSpecified;
    
    private SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtInterventionsmoeglichkeit interventionsmoeglichkeitField;
    
    private bool interventionsmoeglichkeitFieldSpecified;
    
    private SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtMaterial materialField;
    
    private bool materialFieldSpecified;
    
    private SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtOberflaechenzulauf oberflaechenzulaufField;
    
    private bool oberflaechenzulaufFieldSpecified;
    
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
    
    public SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtDatenherrRef DatenherrRef {
        get {
            return this.datenherrRefField;
        }
        set {
            this.datenherrRefField = value;
        }
    }
    
    public SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtDatenlieferantRef DatenlieferantRef {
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
    
    public SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtBaulicherZustand BaulicherZustand {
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
    
    public SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtFinanzierung Finanzierung {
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
    
    public SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtSanierungsbedarf Sanierungsbedarf {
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
    
    public SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtWBW_Bauart WBW_Bauart {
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
    
    public SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtZugaenglichkeit Zugaenglichkeit {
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
    
    public SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtBetreiberRef BetreiberRef {
        get {
            return this.betreiberRefField;
        }
        set {
            this.betreiberRefField = value;
        }
    }
    
    public SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtEigentuemerRef EigentuemerRef {
        get {
            return this.eigentuemerRefField;
        }
        set {
            this.eigentuemerRefField = value;
        }
    }
    
    public SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtHauptdeckelRef HauptdeckelRef {
        get {
            return this.hauptdeckelRefField;
        }
        set {
            this.hauptdeckelRefField = value;
        }
    }
    
    public SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtAmphibienausstieg Amphibienausstieg {
        get {
            return this.amphibienausstiegField;
        }
        set {
            this.amphibienausstiegField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool AmphibienausstiegSpecified {
        get {
            return this.amphibienausstiegFieldSpecified;
        }
        set {
            this.amphibienausstiegFieldSpecified = value;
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
    
    public SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtFunktion Funktion {
        get {
            return this.funktionField;
        }
        set {
            this.funktionField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool FunktionSpecified {
        get {
            return this.funktionFieldSpecified;
        }
        set {
            this.funktionFieldSpecified = value;
        }
    }
    
    public SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtInterventionsmoeglichkeit Interventionsmoeglichkeit {
        get {
            return this.interventionsmoeglichkeitField;
        }
        set {
            this.interventionsmoeglichkeitField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool InterventionsmoeglichkeitSpecified {
        get {
            return this.interventionsmoeglichkeitFieldSpecified;
        }
        set {
            this.interventionsmoeglichkeitFieldSpecified = value;
        }
    }
    
    public SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtMaterial Material {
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
    
    public SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtOberflaechenzulauf Oberflaechenzulauf {
        get {
            return this.oberflaechenzulaufField;
        }
        set {
            this.oberflaechenzulaufField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool OberflaechenzulaufSpecified {
        get {
            return this.oberflaechenzulaufFieldSpecified;
        }
        set {
            this.oberflaechenzulaufFieldSpecified = value;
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
public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtDatenherrRef {
    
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
public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtDatenlieferantRef {
    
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
public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtBetreiberRef {
    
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
public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtEigentuemerRef {
    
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
public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschachtHauptdeckelRef {
    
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
[System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Rohrprofil", Namespace="http://www.interlis.ch/INTERLIS2.3")]
public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserRohrprofil {
    
    private string letzte_AenderungField;
    
    private SIA405_ABWASSER_2020_LV95SIA405_AbwasserRohrprofilDatenherrRef datenherrRefField;
    
    private SIA405_ABWASSER_2020_LV95SIA405_AbwasserRohrprofilDatenlieferantRef datenlieferantRefField;
    
    private string bemerkungField;
    
    private string bezeichnungField;
    
    private double hoehenBreitenverhaeltnisField;
    
    private bool hoehenBreitenverhaeltnisFieldSpecified;
    
    private SIA405_ABWASSER_2020_LV95SIA405_AbwasserRohrprofilProfiltyp profiltypField;
    
    private bool profiltypFieldSpecified;
    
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
    
    public SIA405_ABWASSER_2020_LV95SIA405_AbwasserRohrprofilDatenherrRef DatenherrRef {
        get {
            return this.datenherrRefField;
        }
        set {
            this.datenherrRefField = value;
        }
    }
    
    public SIA405_ABWASSER_2020_LV95SIA405_AbwasserRohrprofilDatenlieferantRef DatenlieferantRef {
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
    
    public double HoehenBreitenverhaeltnis {
        get {
            return this.hoehenBreitenverhaeltnisField;
        }
        set {
            this.hoehenBreitenverhaeltnisField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool HoehenBreitenverhaeltnisSpecified {
        get {
            return this.hoehenBreitenverhaeltnisFieldSpecified;
        }
        set {
            this.hoehenBreitenverhaeltnisFieldSpecified = value;
        }
    }
    
    public SIA405_ABWASSER_2020_LV95SIA405_AbwasserRohrprofilProfiltyp Profiltyp {
        get {
            return this.profiltypField;
        }
        set {
            this.profiltypField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool ProfiltypSpecified {
        get {
            return this.profiltypFieldSpecified;
        }
        set {
            this.profiltypFieldSpecified = value;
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
public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserRohrprofilDatenherrRef {
    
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
public partial class SIA405_ABWASSER_2020_LV95SIA405_AbwasserRohrprofilDatenlieferantRef {
    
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
