using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Extensions;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
public class VSA_KEK_2020_LV95KEKNormschachtschadenDatenherrRef {
    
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
public class VSA_KEK_2020_LV95KEKNormschachtschadenDatenlieferantRef {
    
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
public class VSA_KEK_2020_LV95KEKNormschachtschadenUntersuchungRef {
    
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
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="VSA_KEK_2020_LV95.KEK.Normschachtschaden", Namespace="http://www.interlis.ch/INTERLIS2.3")]
public class VSA_KEK_2020_LV95KEKNormschachtschaden : IObjectToFeature
{
    private string letzte_AenderungField;

    private VSA_KEK_2020_LV95KEKNormschachtschadenDatenherrRef datenherrRefField;

    private VSA_KEK_2020_LV95KEKNormschachtschadenDatenlieferantRef datenlieferantRefField;

    private string anmerkungField;

    private string ansichtsparameterField;

    private VSA_KEK_2020_LV95KEKNormschachtschadenEinzelschadenklasse einzelschadenklasseField;

    private bool einzelschadenklasseFieldSpecified;

    private string streckenschadenField;

    private VSA_KEK_2020_LV95KEKNormschachtschadenVerbindung verbindungField;

    private bool verbindungFieldSpecified;

    private string videozaehlerstandField;

    private VSA_KEK_2020_LV95KEKNormschachtschadenUntersuchungRef untersuchungRefField;

    private double distanzField;

    private bool distanzFieldSpecified;

    private string quantifizierung1Field;

    private string quantifizierung2Field;

    private VSA_KEK_2020_LV95KEKNormschachtschadenSchachtbereich schachtbereichField;

    private bool schachtbereichFieldSpecified;

    private VSA_KEK_2020_LV95KEKNormschachtschadenSchachtSchadencode schachtSchadencodeField;

    private string schadenlageAnfangField;

    private string schadenlageEndeField;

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
    
    public VSA_KEK_2020_LV95KEKNormschachtschadenDatenherrRef DatenherrRef {
        get {
            return this.datenherrRefField;
        }
        set {
            this.datenherrRefField = value;
        }
    }
    
    public VSA_KEK_2020_LV95KEKNormschachtschadenDatenlieferantRef DatenlieferantRef {
        get {
            return this.datenlieferantRefField;
        }
        set {
            this.datenlieferantRefField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
    public string Anmerkung {
        get {
            return this.anmerkungField;
        }
        set {
            this.anmerkungField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
    public string Ansichtsparameter {
        get {
            return this.ansichtsparameterField;
        }
        set {
            this.ansichtsparameterField = value;
        }
    }
    
    public VSA_KEK_2020_LV95KEKNormschachtschadenEinzelschadenklasse Einzelschadenklasse {
        get {
            return this.einzelschadenklasseField;
        }
        set {
            this.einzelschadenklasseField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool EinzelschadenklasseSpecified {
        get {
            return this.einzelschadenklasseFieldSpecified;
        }
        set {
            this.einzelschadenklasseFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
    public string Streckenschaden {
        get {
            return this.streckenschadenField;
        }
        set {
            this.streckenschadenField = value;
        }
    }
    
    public VSA_KEK_2020_LV95KEKNormschachtschadenVerbindung Verbindung {
        get {
            return this.verbindungField;
        }
        set {
            this.verbindungField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool VerbindungSpecified {
        get {
            return this.verbindungFieldSpecified;
        }
        set {
            this.verbindungFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
    public string Videozaehlerstand {
        get {
            return this.videozaehlerstandField;
        }
        set {
            this.videozaehlerstandField = value;
        }
    }
    
    public VSA_KEK_2020_LV95KEKNormschachtschadenUntersuchungRef UntersuchungRef {
        get {
            return this.untersuchungRefField;
        }
        set {
            this.untersuchungRefField = value;
        }
    }
    
    public double Distanz {
        get {
            return this.distanzField;
        }
        set {
            this.distanzField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool DistanzSpecified {
        get {
            return this.distanzFieldSpecified;
        }
        set {
            this.distanzFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
    public string Quantifizierung1 {
        get {
            return this.quantifizierung1Field;
        }
        set {
            this.quantifizierung1Field = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
    public string Quantifizierung2 {
        get {
            return this.quantifizierung2Field;
        }
        set {
            this.quantifizierung2Field = value;
        }
    }
    
    public VSA_KEK_2020_LV95KEKNormschachtschadenSchachtbereich Schachtbereich {
        get {
            return this.schachtbereichField;
        }
        set {
            this.schachtbereichField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool SchachtbereichSpecified {
        get {
            return this.schachtbereichFieldSpecified;
        }
        set {
            this.schachtbereichFieldSpecified = value;
        }
    }
    
    public VSA_KEK_2020_LV95KEKNormschachtschadenSchachtSchadencode SchachtSchadencode {
        get {
            return this.schachtSchadencodeField;
        }
        set {
            this.schachtSchadencodeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string SchadenlageAnfang {
        get {
            return this.schadenlageAnfangField;
        }
        set {
            this.schadenlageAnfangField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string SchadenlageEnde {
        get {
            return this.schadenlageEndeField;
        }
        set {
            this.schadenlageEndeField = value;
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

    private const string OBJECTCLASSNAME = "WW_MA_IN_DA_MANHOLE";

    internal enum FAttribute : int
    {
        ILI2_OID,
        NARRATIVE,
        ID_SINGLE_CODE,
        DATE_MODIFICATION,
        VIEW_PARAMETER,
        DISTANCE,
        QUANTIFICATION_1,
        QUANTIFICATION_2,
        ID_MANHOLE_AREA,
        ID_DAMAGE_CODE,
        ID_DAMAGE_POS_START,
        ID_DAMAGE_POS_END,
        DAMAGE_LONGITUDINAL,
        IS_CONNECTED,
        VIDEO_COUNTER,
        FID_MA_IMPORT,
        FID_MAINTENANCE,
        FID_CONTACT_DATA_OWNER
    }

    public string ObjectClassName => OBJECTCLASSNAME;

    public Autodesk.Map.IM.Data.Feature GetFeature(Autodesk.Map.IM.Data.TBConnection connection, BELDERIX.API.Core.Logging.ILogger logger)
    {
        var feature = connection.FeatureClasses[ObjectClassName].CreateFeature();
        feature.Attributes[FAttribute.ILI2_OID.ToString()].Value = TID;
        feature.Attributes[FAttribute.NARRATIVE.ToString()].Value = Anmerkung;
        feature.Attributes[FAttribute.ID_SINGLE_CODE.ToString()].Value = EinzelschadenklasseSpecified ? (object)Einzelschadenklasse.ToDomainValue(nameof(Einzelschadenklasse), Features.FeaturesDomainReader.FDomain.WW_MA_IN_SINGLE_CODE_TBD, OBJECTCLASSNAME, TID, connection, logger) : null;
        feature.Attributes[FAttribute.DATE_MODIFICATION.ToString()].Value = Letzte_Aenderung.ToDateTime(nameof(Letzte_Aenderung), OBJECTCLASSNAME, TID, logger);
        feature.Attributes[FAttribute.VIEW_PARAMETER.ToString()].Value = Ansichtsparameter;
        feature.Attributes[FAttribute.DISTANCE.ToString()].Value = DistanzSpecified ? Distanz : (double?)null;
        feature.Attributes[FAttribute.QUANTIFICATION_1.ToString()].Value = Quantifizierung1.ToNullableInt(nameof(Quantifizierung1), OBJECTCLASSNAME, TID, logger);
        feature.Attributes[FAttribute.QUANTIFICATION_2.ToString()].Value = Quantifizierung2.ToNullableInt(nameof(Quantifizierung2), OBJECTCLASSNAME, TID, logger);
        feature.Attributes[FAttribute.ID_MANHOLE_AREA.ToString()].Value = SchachtbereichSpecified ? (object)Schachtbereich.ToDomainValue(nameof(Schachtbereich), Features.FeaturesDomainReader.FDomain.WW_MA_IN_DA_MAN_AREA_TBD, OBJECTCLASSNAME, TID, connection, logger) : null;
        feature.Attributes[FAttribute.ID_DAMAGE_CODE.ToString()].Value = SchachtSchadencode.ToDomainValue(nameof(SchachtSchadencode), Features.FeaturesDomainReader.FDomain.WW_MA_IN_DA_MAN_CODE_TBD, OBJECTCLASSNAME, TID, connection, logger);
        feature.Attributes[FAttribute.ID_DAMAGE_POS_START.ToString()].Value = SchadenlageAnfang.ToDomainValue(nameof(SchadenlageAnfang), Features.FeaturesDomainReader.FDomain.WW_MA_IN_DA_CONN_POS_TBD, OBJECTCLASSNAME, TID, connection, logger);
        feature.Attributes[FAttribute.ID_DAMAGE_POS_END.ToString()].Value = SchadenlageEnde.ToDomainValue(nameof(SchadenlageEnde), Features.FeaturesDomainReader.FDomain.WW_MA_IN_DA_CONN_POS_TBD, OBJECTCLASSNAME, TID, connection, logger);
        feature.Attributes[FAttribute.DAMAGE_LONGITUDINAL.ToString()].Value = Streckenschaden;
        feature.Attributes[FAttribute.IS_CONNECTED.ToString()].Value = VerbindungSpecified ? Verbindung.ToNullableBool(nameof(Verbindung), OBJECTCLASSNAME, TID, logger) : null;
        feature.Attributes[FAttribute.VIDEO_COUNTER.ToString()].Value = Videozaehlerstand;

        return feature;
    }

    public Autodesk.Map.IM.Data.FeatureClass GetFeatureClass(Autodesk.Map.IM.Data.TBConnection connection) => connection.FeatureClasses[OBJECTCLASSNAME];
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
public class VSA_KEK_2020_LV95KEKKanalschadenDatenherrRef {
    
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
public partial class VSA_KEK_2020_LV95KEKKanalschadenDatenlieferantRef {
    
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
public partial class VSA_KEK_2020_LV95KEKKanalschadenUntersuchungRef {
    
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
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="VSA_KEK_2020_LV95.KEK.Kanalschaden", Namespace="http://www.interlis.ch/INTERLIS2.3")]
public class VSA_KEK_2020_LV95KEKKanalschaden : IObjectToFeature
{
    private string letzte_AenderungField;

    private VSA_KEK_2020_LV95KEKKanalschadenDatenherrRef datenherrRefField;

    private VSA_KEK_2020_LV95KEKKanalschadenDatenlieferantRef datenlieferantRefField;

    private string anmerkungField;

    private string ansichtsparameterField;

    private VSA_KEK_2020_LV95KEKKanalschadenEinzelschadenklasse einzelschadenklasseField;

    private bool einzelschadenklasseFieldSpecified;

    private string streckenschadenField;

    private VSA_KEK_2020_LV95KEKKanalschadenVerbindung verbindungField;

    private bool verbindungFieldSpecified;

    private string videozaehlerstandField;

    private VSA_KEK_2020_LV95KEKKanalschadenUntersuchungRef untersuchungRefField;

    private double distanzField;

    private VSA_KEK_2020_LV95KEKKanalschadenKanalSchadencode kanalSchadencodeField;

    private string quantifizierung1Field;

    private string quantifizierung2Field;

    private string schadenlageAnfangField;

    private string schadenlageEndeField;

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
    
    public VSA_KEK_2020_LV95KEKKanalschadenDatenherrRef DatenherrRef {
        get {
            return this.datenherrRefField;
        }
        set {
            this.datenherrRefField = value;
        }
    }
    
    public VSA_KEK_2020_LV95KEKKanalschadenDatenlieferantRef DatenlieferantRef {
        get {
            return this.datenlieferantRefField;
        }
        set {
            this.datenlieferantRefField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
    public string Anmerkung {
        get {
            return this.anmerkungField;
        }
        set {
            this.anmerkungField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
    public string Ansichtsparameter {
        get {
            return this.ansichtsparameterField;
        }
        set {
            this.ansichtsparameterField = value;
        }
    }
    
    public VSA_KEK_2020_LV95KEKKanalschadenEinzelschadenklasse Einzelschadenklasse {
        get {
            return this.einzelschadenklasseField;
        }
        set {
            this.einzelschadenklasseField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool EinzelschadenklasseSpecified {
        get {
            return this.einzelschadenklasseFieldSpecified;
        }
        set {
            this.einzelschadenklasseFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
    public string Streckenschaden {
        get {
            return this.streckenschadenField;
        }
        set {
            this.streckenschadenField = value;
        }
    }
    
    public VSA_KEK_2020_LV95KEKKanalschadenVerbindung Verbindung {
        get {
            return this.verbindungField;
        }
        set {
            this.verbindungField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool VerbindungSpecified {
        get {
            return this.verbindungFieldSpecified;
        }
        set {
            this.verbindungFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
    public string Videozaehlerstand {
        get {
            return this.videozaehlerstandField;
        }
        set {
            this.videozaehlerstandField = value;
        }
    }
    
    public VSA_KEK_2020_LV95KEKKanalschadenUntersuchungRef UntersuchungRef {
        get {
            return this.untersuchungRefField;
        }
        set {
            this.untersuchungRefField = value;
        }
    }
    
    public double Distanz {
        get {
            return this.distanzField;
        }
        set {
            this.distanzField = value;
        }
    }
    
    public VSA_KEK_2020_LV95KEKKanalschadenKanalSchadencode KanalSchadencode {
        get {
            return this.kanalSchadencodeField;
        }
        set {
            this.kanalSchadencodeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string Quantifizierung1 {
        get {
            return this.quantifizierung1Field;
        }
        set {
            this.quantifizierung1Field = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string Quantifizierung2 {
        get {
            return this.quantifizierung2Field;
        }
        set {
            this.quantifizierung2Field = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string SchadenlageAnfang {
        get {
            return this.schadenlageAnfangField;
        }
        set {
            this.schadenlageAnfangField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string SchadenlageEnde {
        get {
            return this.schadenlageEndeField;
        }
        set {
            this.schadenlageEndeField = value;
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

    private const string OBJECTCLASSNAME = "WW_MA_IN_DA_SECTION";

    internal enum FAttribute : int
    {
        ILI2_OID,
        NARRATIVE,
        ID_SINGLE_CODE,
        DATE_MODIFICATION,
        VIEW_PARAMETER,
        DISTANCE,
        ID_DAMAGE_CODE,
        QUANTIFICATION_1,
        QUANTIFICATION_2,
        ID_DAMAGE_POS_START,
        ID_DAMAGE_POS_END,
        IS_CONNECTED,
        VIDEO_COUNTER,
        DAMAGE_LONGITUDINAL,
        FID_MA_IMPORT,
        FID_MAINTENANCE,
        FID_CONTACT_DATA_OWNER
    }

    public string ObjectClassName => OBJECTCLASSNAME;

    public Autodesk.Map.IM.Data.Feature GetFeature(Autodesk.Map.IM.Data.TBConnection connection, BELDERIX.API.Core.Logging.ILogger logger)
    {
        var feature = connection.FeatureClasses[ObjectClassName].CreateFeature();
        feature.Attributes[FAttribute.ILI2_OID.ToString()].Value = TID;
        feature.Attributes[FAttribute.NARRATIVE.ToString()].Value = Anmerkung;
        feature.Attributes[FAttribute.ID_SINGLE_CODE.ToString()].Value = EinzelschadenklasseSpecified ? (object)Einzelschadenklasse.ToDomainValue(nameof(Einzelschadenklasse), Features.FeaturesDomainReader.FDomain.WW_MA_IN_SINGLE_CODE_TBD, OBJECTCLASSNAME, TID, connection, logger) : null;
        feature.Attributes[FAttribute.DATE_MODIFICATION.ToString()].Value = Letzte_Aenderung.ToDateTime(nameof(Letzte_Aenderung), OBJECTCLASSNAME, TID, logger);
        feature.Attributes[FAttribute.VIEW_PARAMETER.ToString()].Value = Ansichtsparameter;
        feature.Attributes[FAttribute.DISTANCE.ToString()].Value = Distanz;
        feature.Attributes[FAttribute.ID_DAMAGE_CODE.ToString()].Value = KanalSchadencode.ToDomainValue(nameof(KanalSchadencode), Features.FeaturesDomainReader.FDomain.WW_MA_IN_DA_SEC_CODE_TBD, OBJECTCLASSNAME, TID, connection, logger);
        feature.Attributes[FAttribute.QUANTIFICATION_1.ToString()].Value = Quantifizierung1.ToNullableInt(nameof(Quantifizierung1), OBJECTCLASSNAME, TID, logger);
        feature.Attributes[FAttribute.QUANTIFICATION_2.ToString()].Value = Quantifizierung2.ToNullableInt(nameof(Quantifizierung2), OBJECTCLASSNAME, TID, logger);
        feature.Attributes[FAttribute.ID_DAMAGE_POS_START.ToString()].Value = SchadenlageAnfang.ToDomainValue(nameof(SchadenlageAnfang), Features.FeaturesDomainReader.FDomain.WW_MA_IN_DA_CONN_POS_TBD, OBJECTCLASSNAME, TID, connection, logger);
        feature.Attributes[FAttribute.ID_DAMAGE_POS_END.ToString()].Value = SchadenlageEnde.ToDomainValue(nameof(SchadenlageEnde), Features.FeaturesDomainReader.FDomain.WW_MA_IN_DA_CONN_POS_TBD, OBJECTCLASSNAME, TID, connection, logger);
        feature.Attributes[FAttribute.IS_CONNECTED.ToString()].Value = VerbindungSpecified ? Verbindung.ToNullableBool(nameof(Verbindung), OBJECTCLASSNAME, TID, logger) : null;
        feature.Attributes[FAttribute.VIDEO_COUNTER.ToString()].Value = Videozaehlerstand;
        feature.Attributes[FAttribute.DAMAGE_LONGITUDINAL.ToString()].Value = Streckenschaden;

        return feature;
    }

    public Autodesk.Map.IM.Data.FeatureClass GetFeatureClass(Autodesk.Map.IM.Data.TBConnection connection) => connection.FeatureClasses[OBJECTCLASSNAME];
}
