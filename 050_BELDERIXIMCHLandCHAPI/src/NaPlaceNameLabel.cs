using System;
using System.Diagnostics;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Modules.Common;
using Autodesk.Map.IM.Modules.Common.API;

// ReSharper disable once CheckNamespace
namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// Typed wrapper over one record of the label table named by FEATURE_CLASS_NAME; the attribute
    /// name in FeatureItem must match that constant or the record will not bind to this class.
    /// </summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class NaPlaceNameLabel:LabelFeatureItem
    {
        #region "Attribute und Relationen Funktionen"
        /// <summary>
        /// Compared case-insensitively against the table name, so a differently cased name in the
        /// connection still validates.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_NA_PLACE_NAME_TBL";
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
        public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
        public const string ATTRIBUTE_UFID = "UFID";
        public NaPlaceNameLabel(Feature feature) : base(feature) { }

        /// <summary>
        /// Returns the ID of the font size of NA_PLACE_NAME_TBL.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_FONTSIZE)]
        [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRule(FEATURE_CLASS_NAME, "ID_FONTSIZE")]
        public long? FontsizeID
        {
            // A database null becomes a null long rather than a value read from the null field, so
            // callers can tell an unset font size from an ID of zero.
            get { return Feature.Attributes[ATTRIBUTE_ID_FONTSIZE].IsDBNull ? (long?)null : Feature.Attributes[ATTRIBUTE_ID_FONTSIZE].ValueLong; }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                // Assigning null here goes to the field as is, so the property can clear the
                // attribute as well as set it.
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Returns the ID of the text style of NA_PLACE_NAME_TBL.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_TEXTSTYLE)]
        [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRule(FEATURE_CLASS_NAME, "ID_TEXTSTYLE")]
        public long? TextstyleID
        {
            get { return Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE].IsDBNull ? (long?)null : Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE].ValueLong; }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Returns the UFID of NA_PLACE_NAME_TBL.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRule(FEATURE_CLASS_NAME, "UFID")]
        public long? Ufid
        {
            // Same null rule as the other IDs: a missing UFID comes back as null, never as zero.
            get { return Feature.Attributes[ATTRIBUTE_UFID].IsDBNull ? (long?)null : Feature.Attributes[ATTRIBUTE_UFID].ValueLong; }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
                attribute.Value = value;
            }
        }

        #endregion "Attribute und Relationen Funktionen"

        /// <summary>
        /// Checkt, ob die übergebene FeatureClass das ist, nachdem sich diese FeatureItem-Klasse bezieht.
        /// </summary>
        /// <param name="featureClass">FeatureClass zum Overriden der IsValidFeature-Methode</param>
        /// <returns>True wenn FeatureClass passt, sonst false</returns>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null class answers false rather than throwing, so it can be used as a plain check.
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            // Guards the formatted message so the class name is only read and formatted when debug
            // logging is on.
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
            // Callers are expected to check with this before passing a record to the constructor;
            // null gives false.
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }
            // Compares by table name alone with InvariantCultureIgnoreCase, so any record from a
            // same-named class passes.
            return (String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name,
                                  StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Erstellt ein neues NA_PLACE_NAME_TBL-Objekt.
        /// </summary>
        /// <param name="connection">Referenz zur derzeit offenen TBConnection</param>
        /// <returns>Neu erstelltes NaPlaceNameLabel-Objekt</returns>
        public static NaPlaceNameLabel CreateNew(TBConnection connection)
        {
            // Only this factory checks its arguments; the Get overloads take the connection as
            // given.
            if (connection == null)
                throw new ArgumentNullException("connection");
            FeatureClass fC = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A connection whose schema lacks the table gives null here, which becomes a named
            // exception instead of failing later on CreateFeature.
            if (fC == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            Feature feature = fC.CreateFeature();
            return new NaPlaceNameLabel(feature);
        }

        /// <summary>
        /// Lädt ein spezifisches NA_PLACE_NAME_TBL-Objekt aus der Datenbank.  
        /// </summary>
        /// <param name="connection">Referenz zur derzeit offenen TBConnection</param>
        /// <param name="fid">Die eindeutige ID des NA_PLACE_NAME_TBL-Objektes</param>
        /// <returns>NaPlaceNameLabel-Objekt</returns>
        public static NaPlaceNameLabel Get(TBConnection connection, long fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feat = fc.GetFeature(fid);
            // An ID with no stored record yields null, not an exception.
            return feat == null ? null : new NaPlaceNameLabel(feat);
        }

        /// <summary>
        /// Lädt mehrere spezifische NA_PLACE_NAME_TBL-Objekte aus der Datenbank.
        /// </summary>
        /// <param name="connection">Referenz zur derzeit offenen TBConnection</param>
        /// <param name="fids">Array von Ids der zu ladenden NA_PLACE_NAME_TBL Objekte</param>
        /// <returns>FeatureItemCollection(NaPlaceNameLabel) Die Auflistung der geladenen Einträge</returns>
        public static FeatureItemCollection<NaPlaceNameLabel> Get(TBConnection connection, long[] fids)
        {
            // Loads all IDs in one call through the shared base helper with this table name.
            return Get<NaPlaceNameLabel, FeatureItemCollection<NaPlaceNameLabel>>(connection, FEATURE_CLASS_NAME, fids);
        }

        private static log4net.ILog Log = log4net.LogManager.GetLogger(typeof(NaPlaceNameLabel));
    }
}
