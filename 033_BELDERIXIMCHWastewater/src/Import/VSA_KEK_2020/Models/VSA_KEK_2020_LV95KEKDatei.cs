using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Xml;
using System.Xml.Serialization;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.FeatureRules;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Extensions;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Features;

// 
// Dieser Quellcode wurde automatisch generiert von xsd, Version=4.8.3928.0.
// 


namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models
{
    /// <remarks/>
    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(TypeName = "VSA_KEK_2020_LV95.KEK.Datei", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class VSA_KEK_2020_LV95KEKDatei : IObjectToFeature
    {
        internal enum FAttribute
        {
            ILI2_OID = 0,
            ID_TYPE,
            NARRATIVE,
            NAME_NUMBER,
            ID_CLASS,
            OBJECT_ID,
            RELATIVE_PATH,
            DATE_MODIFICATION,
            FID_MA_IMPORT,
            FID_DATA_DEVICE,
            FID_CONTACT_DATA_OWNER
        }

        private string letzte_AenderungField;
        private VSA_KEK_2020_LV95KEKDateiDatenherrRef datenherrRefField;
        private VSA_KEK_2020_LV95KEKDateiDatenlieferantRef datenlieferantRefField;
        private VSA_KEK_2020_LV95KEKDateiArt artField;
        private string bemerkungField;
        private string bezeichnungField;
        private VSA_KEK_2020_LV95KEKDateiKlasse klasseField;
        private string objektField;
        private string relativpfadField;
        private VSA_KEK_2020_LV95KEKDateiDatentraegerRef datentraegerRefField;
        private string tIDField;

        private const string OBJECTCLASSNAME = "WW_MA_IN_DATA_FILE";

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
        public VSA_KEK_2020_LV95KEKDateiDatenherrRef DatenherrRef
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
        public VSA_KEK_2020_LV95KEKDateiDatenlieferantRef DatenlieferantRef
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
        public VSA_KEK_2020_LV95KEKDateiArt Art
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
        public VSA_KEK_2020_LV95KEKDateiKlasse Klasse
        {
            get
            {
                return this.klasseField;
            }
            set
            {
                this.klasseField = value;
            }
        }

        /// <remarks/>
        [XmlElement(DataType = "normalizedString")]
        public string Objekt
        {
            get
            {
                return this.objektField;
            }
            set
            {
                this.objektField = value;
            }
        }

        /// <remarks/>
        [XmlElement(DataType = "normalizedString")]
        public string Relativpfad
        {
            get
            {
                return this.relativpfadField;
            }
            set
            {
                this.relativpfadField = value;
            }
        }

        /// <remarks/>
        public VSA_KEK_2020_LV95KEKDateiDatentraegerRef DatentraegerRef
        {
            get
            {
                return this.datentraegerRefField;
            }
            set
            {
                this.datentraegerRefField = value;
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
            f.Attributes[FAttribute.ID_TYPE.ToString()].Value = Art.ToDomainValue(nameof(Art), FeaturesDomainReader.FDomain.WW_MA_IN_DF_TYPE_TBD, OBJECTCLASSNAME, TID, connection, logger);
            f.Attributes[FAttribute.NARRATIVE.ToString()].Value = Bemerkung;
            f.Attributes[FAttribute.NAME_NUMBER.ToString()].Value = Bezeichnung;
            f.Attributes[FAttribute.ID_CLASS.ToString()].Value = Klasse.ToDomainValue(nameof(Klasse), FeaturesDomainReader.FDomain.WW_MA_IN_DF_CLASS_TBD, OBJECTCLASSNAME, TID, connection, logger);
            f.Attributes[FAttribute.OBJECT_ID.ToString()].Value = Objekt;
            f.Attributes[FAttribute.RELATIVE_PATH.ToString()].Value = Relativpfad;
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
    public class VSA_KEK_2020_LV95KEKDateiDatenherrRef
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
    public class VSA_KEK_2020_LV95KEKDateiDatenlieferantRef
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
    public class VSA_KEK_2020_LV95KEKDateiDatentraegerRef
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
