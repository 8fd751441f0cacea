using Autodesk.Map.IM.Data;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Extensions;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Features;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "VSA_KEK_2020_LV95.KEK.Untersuchung", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class VSA_KEK_2020_LV95KEKUntersuchung: IObjectToFeature
    {
        private string letzte_AenderungField;

        private VSA_KEK_2020_LV95KEKUntersuchungDatenherrRef datenherrRefField;

        private VSA_KEK_2020_LV95KEKUntersuchungDatenlieferantRef datenlieferantRefField;

        private VSA_KEK_2020_LV95KEKUntersuchungArt artField;

        private string ausfuehrenderField;

        private string bemerkungField;

        private string bezeichnungField;

        private string datengrundlageField;

        private string dauerField;

        private string detaildatenField;

        private string ergebnisField;

        private string grundField;

        private double kostenField;

        private bool kostenFieldSpecified;

        private VSA_KEK_2020_LV95KEKUntersuchungStatus statusField;

        private string zeitpunktField;

        private VSA_KEK_2020_LV95KEKUntersuchungAbwasserbauwerkRef abwasserbauwerkRefField;

        private VSA_KEK_2020_LV95KEKUntersuchungAusfuehrende_FirmaRef ausfuehrende_FirmaRefField;

        private string bisPunktBezeichnungField;

        private VSA_KEK_2020_LV95KEKUntersuchungErfassungsart erfassungsartField;

        private string fahrzeugField;

        private string geraetField;

        private double inspizierte_LaengeField;

        private string videonummerField;

        private string vonPunktBezeichnungField;

        private VSA_KEK_2020_LV95KEKUntersuchungWitterung witterungField;

        private bool witterungFieldSpecified;

        private VSA_KEK_2020_LV95KEKUntersuchungHaltungspunktRef haltungspunktRefField;

        private string tIDField;

        /// <remarks/>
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

        /// <remarks/>
        public VSA_KEK_2020_LV95KEKUntersuchungDatenherrRef DatenherrRef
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

        /// <remarks/>
        public VSA_KEK_2020_LV95KEKUntersuchungDatenlieferantRef DatenlieferantRef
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

        /// <remarks/>
        public VSA_KEK_2020_LV95KEKUntersuchungArt Art
        {
            get
            {
                return this.artField;
            }
            set
            {
                this.artField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "normalizedString")]
        public string Ausfuehrender
        {
            get
            {
                return this.ausfuehrenderField;
            }
            set
            {
                this.ausfuehrenderField = value;
            }
        }

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "normalizedString")]
        public string Datengrundlage
        {
            get
            {
                return this.datengrundlageField;
            }
            set
            {
                this.datengrundlageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string Dauer
        {
            get
            {
                return this.dauerField;
            }
            set
            {
                this.dauerField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "normalizedString")]
        public string Detaildaten
        {
            get
            {
                return this.detaildatenField;
            }
            set
            {
                this.detaildatenField = value;
            }
        }

        /// <remarks/>
        public string Ergebnis
        {
            get
            {
                return this.ergebnisField;
            }
            set
            {
                this.ergebnisField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "normalizedString")]
        public string Grund
        {
            get
            {
                return this.grundField;
            }
            set
            {
                this.grundField = value;
            }
        }

        /// <remarks/>
        public double Kosten
        {
            get
            {
                return this.kostenField;
            }
            set
            {
                this.kostenField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KostenSpecified
        {
            get
            {
                return this.kostenFieldSpecified;
            }
            set
            {
                this.kostenFieldSpecified = value;
            }
        }

        /// <remarks/>
        public VSA_KEK_2020_LV95KEKUntersuchungStatus Status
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

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "normalizedString")]
        public string Zeitpunkt
        {
            get
            {
                return this.zeitpunktField;
            }
            set
            {
                this.zeitpunktField = value;
            }
        }

        /// <remarks/>
        public VSA_KEK_2020_LV95KEKUntersuchungAbwasserbauwerkRef AbwasserbauwerkRef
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

        /// <remarks/>
        public VSA_KEK_2020_LV95KEKUntersuchungAusfuehrende_FirmaRef Ausfuehrende_FirmaRef
        {
            get
            {
                return this.ausfuehrende_FirmaRefField;
            }
            set
            {
                this.ausfuehrende_FirmaRefField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "normalizedString")]
        public string bisPunktBezeichnung
        {
            get
            {
                return this.bisPunktBezeichnungField;
            }
            set
            {
                this.bisPunktBezeichnungField = value;
            }
        }

        /// <remarks/>
        public VSA_KEK_2020_LV95KEKUntersuchungErfassungsart Erfassungsart
        {
            get
            {
                return this.erfassungsartField;
            }
            set
            {
                this.erfassungsartField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "normalizedString")]
        public string Fahrzeug
        {
            get
            {
                return this.fahrzeugField;
            }
            set
            {
                this.fahrzeugField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "normalizedString")]
        public string Geraet
        {
            get
            {
                return this.geraetField;
            }
            set
            {
                this.geraetField = value;
            }
        }

        /// <remarks/>
        public double Inspizierte_Laenge
        {
            get
            {
                return this.inspizierte_LaengeField;
            }
            set
            {
                this.inspizierte_LaengeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "normalizedString")]
        public string Videonummer
        {
            get
            {
                return this.videonummerField;
            }
            set
            {
                this.videonummerField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "normalizedString")]
        public string vonPunktBezeichnung
        {
            get
            {
                return this.vonPunktBezeichnungField;
            }
            set
            {
                this.vonPunktBezeichnungField = value;
            }
        }

        /// <remarks/>
        public VSA_KEK_2020_LV95KEKUntersuchungWitterung Witterung
        {
            get
            {
                return this.witterungField;
            }
            set
            {
                this.witterungField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WitterungSpecified
        {
            get
            {
                return this.witterungFieldSpecified;
            }
            set
            {
                this.witterungFieldSpecified = value;
            }
        }

        /// <remarks/>
        public VSA_KEK_2020_LV95KEKUntersuchungHaltungspunktRef HaltungspunktRef
        {
            get
            {
                return this.haltungspunktRefField;
            }
            set
            {
                this.haltungspunktRefField = value;
            }
        }

        /// <remarks/>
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

        internal enum FAttribute 
        {
            ILI2_OID,
            ID_TYPE,
            EXECUTIVE_COMPANY,
            NARRATIVE,
            DESIGNATION,
            DATA_BASIS,
            EVENT_DURATION,
            RESULT,
            REASON,
            GROSS_COSTS,
            ID_STATE,
            DATE_ACQUIRED,
            ID_SURV_TYPE,
            INSPECTION_VEHICLE,
            INSPECTION_DEVICE,
            INSPECTION_LENGTH,
            FID_CONTACT_EXECUTIVE,
            VIDEO_NUMBER,
            ID_WEATHER,
            DATE_MODIFICATION,
            DATA_DETAIL,
            IMP_TO_POINT,
            IMP_FROM_POINT,
            IMP_OID_SECTION_P,
            IMP_OID_WW_CONSTRUCTION,
            FID_MA_IMPORT,
            FID_CONTACT_DATA_OWNER,
        }

        public string ObjectClassName => OBJECTCLASSNAME;

        private const string OBJECTCLASSNAME = "WW_MA_MAINTENANCE";

        public Feature GetFeature(TBConnection connection, ILogger logger)
        {
            var feature = connection.FeatureClasses[this.ObjectClassName].CreateFeature();
            feature.Attributes[FAttribute.ILI2_OID.ToString()].Value = this.TID;
            feature.Attributes[FAttribute.ID_TYPE.ToString()].Value = this.Art.ToDomainValue("Art", FeaturesDomainReader.FDomain.WW_MA_TYPE_TBD, OBJECTCLASSNAME, TID, connection, logger);
            feature.Attributes[FAttribute.EXECUTIVE_COMPANY.ToString()].Value = this.Ausfuehrender;
            feature.Attributes[FAttribute.NARRATIVE.ToString()].Value = this.Bemerkung;
            feature.Attributes[FAttribute.DESIGNATION.ToString()].Value = this.Bezeichnung;
            feature.Attributes[FAttribute.DATA_BASIS.ToString()].Value = this.Datengrundlage;
            feature.Attributes[FAttribute.EVENT_DURATION.ToString()].Value = this.Dauer.ToNullableInt(nameof(this.Dauer), OBJECTCLASSNAME, TID, logger);
            feature.Attributes[FAttribute.RESULT.ToString()].Value = this.Ergebnis;
            feature.Attributes[FAttribute.REASON.ToString()].Value = this.Grund;
            feature.Attributes[FAttribute.GROSS_COSTS.ToString()].Value = this.KostenSpecified ? (object)this.Kosten : null;
            feature.Attributes[FAttribute.ID_STATE.ToString()].Value = this.Status.ToDomainValue("Status", FeaturesDomainReader.FDomain.WW_MA_STATE_TBD, OBJECTCLASSNAME, TID, connection, logger);
            feature.Attributes[FAttribute.DATE_ACQUIRED.ToString()].Value = this.Zeitpunkt.ToDateTime(nameof(this.Zeitpunkt), OBJECTCLASSNAME, TID, logger);
            feature.Attributes[FAttribute.ID_SURV_TYPE.ToString()].Value = this.Erfassungsart.ToDomainValue("Erfassungsart", FeaturesDomainReader.FDomain.WW_MA_IN_SURV_TYPE_TBD, OBJECTCLASSNAME, TID, connection, logger);
            feature.Attributes[FAttribute.INSPECTION_VEHICLE.ToString()].Value = this.Fahrzeug;
            feature.Attributes[FAttribute.INSPECTION_DEVICE.ToString()].Value = this.Geraet;
            feature.Attributes[FAttribute.INSPECTION_LENGTH.ToString()].Value = this.Inspizierte_Laenge;
            feature.Attributes[FAttribute.VIDEO_NUMBER.ToString()].Value = this.Videonummer;
            feature.Attributes[FAttribute.ID_WEATHER.ToString()].Value = this.WitterungSpecified ? (object)this.Witterung.ToDomainValue("Witterung", FeaturesDomainReader.FDomain.WW_MA_IN_WEATER_TYPE_TBD, OBJECTCLASSNAME, TID, connection, logger) : null;
            feature.Attributes[FAttribute.DATE_MODIFICATION.ToString()].Value = this.Letzte_Aenderung.ToDateTime(nameof(this.Letzte_Aenderung), OBJECTCLASSNAME, TID, logger);
            feature.Attributes[FAttribute.DATA_DETAIL.ToString()].Value = this.Detaildaten;
            feature.Attributes[FAttribute.IMP_TO_POINT.ToString()].Value = this.bisPunktBezeichnung;
            feature.Attributes[FAttribute.IMP_FROM_POINT.ToString()].Value = this.vonPunktBezeichnung;
            feature.Attributes[FAttribute.IMP_OID_SECTION_P.ToString()].Value = this.HaltungspunktRef?.REF;
            feature.Attributes[FAttribute.IMP_OID_WW_CONSTRUCTION.ToString()].Value = this.AbwasserbauwerkRef?.REF;
            return feature;
        }

        public FeatureClass GetFeatureClass(TBConnection connection)
        {
            return connection.FeatureClasses[OBJECTCLASSNAME];
        }
    }
}
