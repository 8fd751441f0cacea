using System;
using System.CodeDom.Compiler;
using System.Xml;
using System.Xml.Serialization;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.FeatureRules;
using BELDERIX.API.Core.Logging;
using System.ComponentModel;
using System.Diagnostics;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Extensions;
using System.Linq.Expressions;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Features;

// 
// Dieser Quellcode wurde automatisch generiert von xsd, Version=4.8.3928.0.
// 


namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models
{
    /// <remarks/>
    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(TypeName = "VSA_KEK_2020_LV95.KEK.Datentraeger", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class VSA_KEK_2020_LV95KEKDatentraeger : IObjectToFeature
    {
        internal enum FAttribute
        {
            ILI2_OID = 0,
            ID_TYPE,
            NARRATIVE,
            NAME_NUMBER,
            DEVICE_PATH,
            DEVICE_LOCATION,
            DATE_MODIFICATION,
            FID_MA_IMPORT,
            FID_CONTACT_DATA_OWNER
        }

        private string letzte_AenderungField;
        private VSA_KEK_2020_LV95KEKDatentraegerDatenherrRef datenherrRefField;
        private VSA_KEK_2020_LV95KEKDatentraegerDatenlieferantRef datenlieferantRefField;
        private VSA_KEK_2020_LV95KEKDatentraegerArt artField;
        private string bemerkungField;
        private string bezeichnungField;
        private string pfadField;
        private string standortField;
        private string tIDField;

        private const string OBJECTCLASSNAME = "WW_MA_IN_DATA_DEVICE";

        /// <remarks/>
        [XmlElement(DataType = "normalizedString")]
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
        public VSA_KEK_2020_LV95KEKDatentraegerDatenherrRef DatenherrRef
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
        public VSA_KEK_2020_LV95KEKDatentraegerDatenlieferantRef DatenlieferantRef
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
        public VSA_KEK_2020_LV95KEKDatentraegerArt Art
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
        [XmlElement(DataType = "normalizedString")]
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
        [XmlElement(DataType = "normalizedString")]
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
        [XmlElement(DataType = "normalizedString")]
        public string Pfad
        {
            get
            {
                return this.pfadField;
            }
            set
            {
                this.pfadField = value;
            }
        }

        /// <remarks/>
        [XmlElement(DataType = "normalizedString")]
        public string Standort
        {
            get
            {
                return this.standortField;
            }
            set
            {
                this.standortField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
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

        public string ObjectClassName => OBJECTCLASSNAME;

        public Feature GetFeature(TBConnection connection, ILogger logger)
        {
            Feature f = connection.FeatureClasses[ObjectClassName].CreateFeature();

            // Convert mandatory values
            f.Attributes[FAttribute.ILI2_OID.ToString()].Value = TID;
            f.Attributes[FAttribute.ID_TYPE.ToString()].Value = Art.ToDomainValue(nameof(Art), FeaturesDomainReader.FDomain.WW_MA_IN_DD_TYPE_TBD, OBJECTCLASSNAME, TID, connection, logger);
            f.Attributes[FAttribute.NARRATIVE.ToString()].Value = Bemerkung;
            f.Attributes[FAttribute.NAME_NUMBER.ToString()].Value = Bezeichnung;
            f.Attributes[FAttribute.DEVICE_PATH.ToString()].Value = Pfad;
            f.Attributes[FAttribute.DEVICE_LOCATION.ToString()].Value = Standort;
            f.Attributes[FAttribute.DATE_MODIFICATION.ToString()].Value = Letzte_Aenderung.ToDateTime(nameof(Letzte_Aenderung), OBJECTCLASSNAME, TID, logger);

            return f;
        }

        public FeatureClass GetFeatureClass(TBConnection connection)
        {
            return connection.FeatureClasses[OBJECTCLASSNAME];
        }
    }

    /// <remarks/>
    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class VSA_KEK_2020_LV95KEKDatentraegerDatenherrRef
    {
        private string rEFField;
        private string bIDField;
        private string oRDER_POSField;

        /// <remarks/>
        [XmlAttribute()]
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

        /// <remarks/>
        [XmlAttribute()]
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

        /// <remarks/>
        [XmlAttribute(DataType = "positiveInteger")]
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

    /// <remarks/>
    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class VSA_KEK_2020_LV95KEKDatentraegerDatenlieferantRef
    {
        private string rEFField;
        private string bIDField;
        private string oRDER_POSField;

        /// <remarks/>
        [XmlAttribute()]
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

        /// <remarks/>
        [XmlAttribute()]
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

        /// <remarks/>
        [XmlAttribute(DataType = "positiveInteger")]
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
