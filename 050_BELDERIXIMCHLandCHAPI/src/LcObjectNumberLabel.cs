namespace BELDERIX.IM.CH.LandCH.API
{
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;

    using System;
    using Attribute = Autodesk.Map.IM.Data.Attribute;
    
    /// <summary>
    /// Object class for FeatureClass LM_LC_OBJECT_NUMBER_TBL
    /// </summary>
    [FeatureItemAttribute("LM_LC_OBJECT_NUMBER_TBL")]
    public class LcObjectNumberLabel : LabelFeatureItem
    {
        /// <summary>
        /// FeatureClass name for persistent objects of this object class
        /// The value is "LM_LC_OBJECT_NUMBER_TBL"
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_LC_OBJECT_NUMBER_TBL";
        /// <summary>
        /// Constant for the persistent attribute "ID_FONTSIZE"
        /// </summary>
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
        /// <summary>
        /// Constant for the persistent attribute "ID_TEXTSTYLE"
        /// </summary>
        public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
        /// <summary>
        /// Constant for the persistent attribute "UFID"
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";
        /// <summary>
        /// Constructor for a new instance of LcObjectNumberLabel.
        /// </summary>
        public LcObjectNumberLabel(Feature feature)
            : base(feature)
        {
        }
        /// <summary>
        /// Returns or sets the value of the attribute ID_FONTSIZE.
        /// Type is numeric (Int64).
        /// </summary>
        [FeatureAttribute("ID_FONTSIZE")]
        [AttributeValidationRule("LM_LC_OBJECT_NUMBER_TBL", "ID_FONTSIZE")]
        public long? FontsizeID
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                // Returns null for a database NULL, so an unset font size is not read as zero.
                if (a.IsDBNull) return null;
                return a.ValueLong;
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                // Null writes a database NULL; the value is persisted only when the feature is
                // saved.
                a.Value = value;
            }
        }
        /// <summary>
        /// Returns or sets the value of the attribute ID_TEXTSTYLE.
        /// Type is numeric (Int64).
        /// </summary>
        [FeatureAttribute("ID_TEXTSTYLE")]
        [AttributeValidationRule("LM_LC_OBJECT_NUMBER_TBL", "ID_TEXTSTYLE")]
        public long? TextstyleID
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                // Returns null for a database NULL instead of a default ID of zero.
                if (a.IsDBNull) return null;
                return a.ValueLong;
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                a.Value = value;
            }
        }
        /// <summary>
        /// Returns or sets the value of the attribute UFID.
        /// Type is numeric (Int64).
        /// </summary>
        [FeatureAttribute("UFID")]
        [AttributeValidationRule("LM_LC_OBJECT_NUMBER_TBL", "UFID")]
        public long? Ufid
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
                // A NULL UFID reads as null; a newly created label may not have one until it is
                // saved.
                if (a.IsDBNull) return null;
                return a.ValueLong;
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
                a.Value = value;
            }
        }

        /// <summary>
        /// Method to check, if a FeatureClass is valid for this wrapper class
        /// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                // A null class is reported as invalid rather than throwing.
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            // The name comparison ignores case.
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Returns <c>true</c> if an <see cref="Autodesk.Map.IM.Data.Feature"/> is valid for this wrapper class
        /// </summary>
        public static new bool IsValidFeature(Autodesk.Map.IM.Data.Feature feature)
        {
            if (feature == null)
            {
                // A null feature is reported as invalid rather than raising an error.
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled) Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            // Assumes the feature's FeatureClass is set; the name match ignores case.
            return string.Equals(LcObjectNumberLabel.FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Creates a new (unsaved) LcObjectNumberLabel.
        /// The FID will be set after the first save call.
        /// </summary>
        public static LcObjectNumberLabel CreateNew(TBConnection connection)
        {
            // Rejects a null connection before the feature class lookup.
            if (connection == null) throw new ArgumentNullException("connection");
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A missing feature class raises a specific exception instead of a null dereference
            // later.
            if (fc == null) throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            // The label is created unsaved; FID_PARENT must still be set for it to appear among an
            // object number's labels.
            Feature f = fc.CreateFeature();
            return new LcObjectNumberLabel(f);
        }

        /// <summary>
        /// Gets a features from a connection by FID.
        /// </summary>
        /// <param name="connection">A TBConnection</param>
        /// <param name="fid">Feature ID</param>
        /// <returns>LcObjectNumberLabel or null if the fid doesn't exist</returns>
        public static LcObjectNumberLabel Get(TBConnection connection, long fid)
        {
            // There is no guard here for a null connection or a missing feature class.
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature f = fc.GetFeature(fid);
            // An unknown FID returns null, so callers must check for it.
            if (f == null) return null;

            return new LcObjectNumberLabel(f);
        }

        /// <summary>
        /// Gets a LcObjectNumberLabel collection from a connection by an array of FIDs
        /// </summary>
        /// <param name="connection">A TBConnection</param>
        /// <param name="fids">Array of Feature IDs</param>
        /// <returns></returns>
        public static FeatureItemCollection<LcObjectNumberLabel> Get(TBConnection connection, long[] fids)
        {
            return Get<LcObjectNumberLabel, FeatureItemCollection<LcObjectNumberLabel>>(
                connection, FEATURE_CLASS_NAME, fids);
        }

        private static log4net.ILog Log = log4net.LogManager.GetLogger(typeof(LcObjectNumberLabel));
    }
}
