using System;
using System.Diagnostics;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Modules.Common;
using Autodesk.Map.IM.Modules.Common.API;

// ReSharper disable once CheckNamespace
namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// Typed wrapper over one polygon record of the table named by FEATURE_CLASS_NAME, with a
    /// parent link to a numbering-area record.
    /// </summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class NdNdgeometry : PolygonFeatureItem
    {
        #region "Attribute und Relationen Funktionen"
        /// <summary>
        /// Must match both the FeatureItem attribute and the table name used in the validation
        /// checks below.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_ND_NDGEOMETRY";
        public const string ATTRIBUTE_FID_ND_NUMBER_DOMAIN = "FID_ND_NUMBER_DOMAIN";
        public const string ATTRIBUTE_UFID = "UFID";
        public NdNdgeometry(Feature feature) : base(feature) { }

        /// <summary>
        /// Returns the FID of the ND_NUMBER_DOMAIN of LM_ND_NDGEOMETRY.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_ND_NUMBER_DOMAIN)]
        [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRule(FEATURE_CLASS_NAME, "FID_ND_NUMBER_DOMAIN")]
        public long? NdNumberDomainFID
        {
            // Null when the record has no parent link; the relation lookup below depends on this
            // to skip the load.
            get { return Feature.Attributes[ATTRIBUTE_FID_ND_NUMBER_DOMAIN].IsDBNull ? (long?)null : Feature.Attributes[ATTRIBUTE_FID_ND_NUMBER_DOMAIN].ValueLong; }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_ND_NUMBER_DOMAIN];
                // Setting null clears the link to the numbering-area record.
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Returns the UFID of LM_ND_NDGEOMETRY.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRule(FEATURE_CLASS_NAME, "UFID")]
        public long? UFID
        {
            // A database null comes back as a null long rather than zero.
            get { return Feature.Attributes[ATTRIBUTE_UFID].IsDBNull ? (long?)null : Feature.Attributes[ATTRIBUTE_UFID].ValueLong; }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Returns the ND_NUMBER_DOMAIN related to LM_ND_NDGEOMETRY.
        /// </summary>
        [ParentRelation("LM_ND_NUMBER_DOMAIN", "FID", "FID_ND_NUMBER_DOMAIN")]
        public NdNumberDomain GetNdNumberDomain()
        {
            // Follows FID_ND_NUMBER_DOMAIN to the FID of LM_ND_NUMBER_DOMAIN over the same
            // connection; with no link set it returns null without querying.
            return NdNumberDomainFID == null ? null : Get<NdNumberDomain>(Connection, "LM_ND_NUMBER_DOMAIN", NdNumberDomainFID.Value);
        }

        #endregion "Attribute und Relationen Funktionen"

        /// <summary>
        /// Checkt, ob die übergebene FeatureClass das ist, nachdem sich diese FeatureItem-Klasse bezieht.
        /// </summary>
        /// <param name="featureClass">FeatureClass zum Overriden der IsValidFeature-Methode</param>
        /// <returns>True wenn FeatureClass passt, sonst false</returns>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null class answers false rather than throwing.
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            // The formatted message is only built when debug logging is on.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }
            return String.Equals(FEATURE_CLASS_NAME, featureClass.Name,
                                 StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Checkt, ob das Feature dazu passt,bei dieser FeatureItem-Klasse verwendet zu werden
        /// </summary>
        /// <param name="feature">Feature das den Constructor an die Basisklasse übergeben werden soll</param>
        /// <returns>true, wenn es möglich ist die an den Constructor zu übergeben, sonst false</returns>
        public static bool IsValidFeature(Feature feature)
        {
            // Lets callers test a record before wrapping it; null gives false.
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }
            // Matches by table name alone, ignoring case.
            return (String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name,
                                  StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Erstellt ein neues LM_ND_NDGEOMETRY-Objekt.
        /// </summary>
        /// <param name="connection">Referenz zur derzeit offenen TBConnection</param>
        /// <returns>Neu erstelltes NdNdgeometry-Objekt</returns>
        public static NdNdgeometry CreateNew(TBConnection connection)
        {
            // Fails fast on a null connection or missing table, before any record is created.
            if (connection == null)
                throw new ArgumentNullException("connection");
            FeatureClass fC = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fC == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            // The new record is only created on the feature class here; nothing in this method
            // writes it to the database.
            Feature feature = fC.CreateFeature();
            return new NdNdgeometry(feature);
        }

        /// <summary>
        /// Lädt ein spezifisches LM_ND_NDGEOMETRY-Objekt aus der Datenbank.  
        /// </summary>
        /// <param name="connection">Referenz zur derzeit offenen TBConnection</param>
        /// <param name="fid">Die eindeutige ID des LM_ND_NDGEOMETRY-Objektes</param>
        /// <returns>NdNdgeometry-Objekt</returns>
        public static NdNdgeometry Get(TBConnection connection, long fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feat = fc.GetFeature(fid);
            // Yields null when no record has this ID.
            return feat == null ? null : new NdNdgeometry(feat);
        }

        /// <summary>
        /// Lädt mehrere spezifische LM_ND_NDGEOMETRY-Objekte aus der Datenbank.
        /// </summary>
        /// <param name="connection">Referenz zur derzeit offenen TBConnection</param>
        /// <param name="fids">Array von Ids der zu ladenden LM_ND_NDGEOMETRY Objekte</param>
        /// <returns>FeatureItemCollection(NdNdgeometry) Die Auflistung der geladenen Einträge</returns>
        public static FeatureItemCollection<NdNdgeometry> Get(TBConnection connection, long[] fids)
        {
            // Batch load via the base helper for this table.
            return Get<NdNdgeometry, FeatureItemCollection<NdNdgeometry>>(connection, FEATURE_CLASS_NAME, fids);
        }

        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(NdNdgeometry));
    }
}
