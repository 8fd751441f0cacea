namespace BELDERIX.IM.CH.LandCH.API
{
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;

    using System;
    using Attribute = Autodesk.Map.IM.Data.Attribute;
    
    /// <summary>
    /// Object class for FeatureClass LM_LC_OBJECT_NAME_TBL
    /// </summary>
    [FeatureItemAttribute("LM_LC_OBJECT_NAME_TBL")]
    public class LcObjectNameLabel : LabelFeatureItem
    {
        /// <summary>
        /// FeatureClass name for persistent objects of this object class
        /// The value is "LM_LC_OBJECT_NAME_TBL"
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_LC_OBJECT_NAME_TBL";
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
        /// Constructor for a new instance of LcObjectNameLabel.
        /// </summary>
        public LcObjectNameLabel(Feature feature)
            : base(feature)
        {
        }
        /// <summary>
        /// Returns or sets the value of the attribute ID_FONTSIZE.
        /// Type is numeric (Int64).
        /// </summary>
        [FeatureAttribute("ID_FONTSIZE")]
        [AttributeValidationRule("LM_LC_OBJECT_NAME_TBL", "ID_FONTSIZE")]
        public long? FontsizeID
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                // A database NULL comes back as null rather than a default of zero, so callers can
                // tell an unset font size from a stored value.
                if (a.IsDBNull) return null;
                return a.ValueLong;
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                // Assigning null here writes a database NULL; the value stays on the in-memory
                // feature until it is saved.
                a.Value = value;
            }
        }
        /// <summary>
        /// Returns or sets the value of the attribute ID_TEXTSTYLE.
        /// Type is numeric (Int64).
        /// </summary>
        [FeatureAttribute("ID_TEXTSTYLE")]
        [AttributeValidationRule("LM_LC_OBJECT_NAME_TBL", "ID_TEXTSTYLE")]
        public long? TextstyleID
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                // Returns null for a database NULL instead of zero, so an unset text style is not
                // mistaken for one with ID zero.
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
        [AttributeValidationRule("LM_LC_OBJECT_NAME_TBL", "UFID")]
        public long? Ufid
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
                // A NULL UFID reads as null; a new feature from CreateNew may have none until it
                // is saved.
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
                // A null class is reported as invalid rather than throwing, so callers can probe
                // without a guard.
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            // The name match ignores case, so a class name stored in any letter case still counts
            // as this wrapper's class.
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Returns <c>true</c> if an <see cref="Autodesk.Map.IM.Data.Feature"/> is valid for this wrapper class
        /// </summary>
        public static new bool IsValidFeature(Autodesk.Map.IM.Data.Feature feature)
        {
            if (feature == null)
            {
                // A null feature counts as not valid rather than raising an error.
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled) Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            // This assumes a non-null feature always has a FeatureClass; the comparison ignores
            // case as in IsValidFeatureClass.
            return string.Equals(LcObjectNameLabel.FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Creates a new (unsaved) LcObjectNameLabel.
        /// The FID will be set after the first save call.
        /// </summary>
        public static LcObjectNameLabel CreateNew(TBConnection connection)
        {
            // Fails early with the parameter name, before the feature class lookup would
            // dereference the connection.
            if (connection == null) throw new ArgumentNullException("connection");
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A missing feature class raises a specific exception here, whereas Get does not check
            // for it.
            if (fc == null) throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            // The feature exists only in memory until saved, so its FID is not yet assigned.
            Feature f = fc.CreateFeature();
            return new LcObjectNameLabel(f);
        }

        /// <summary>
        /// Gets a features from a connection by FID.
        /// </summary>
        /// <param name="connection">A TBConnection</param>
        /// <param name="fid">Feature ID</param>
        /// <returns>LcObjectNameLabel or null if the fid doesn't exist</returns>
        public static LcObjectNameLabel Get(TBConnection connection, long fid)
        {
            // Unlike CreateNew, there is no check for a null connection or a missing feature class
            // here.
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature f = fc.GetFeature(fid);
            // An unknown FID gives null rather than an exception, so callers must check the
            // result.
            if (f == null) return null;

            return new LcObjectNameLabel(f);
        }

        /// <summary>
        /// Gets a LcObjectNameLabel collection from a connection by an array of FIDs
        /// </summary>
        /// <param name="connection">A TBConnection</param>
        /// <param name="fids">Array of Feature IDs</param>
        /// <returns></returns>
        public static FeatureItemCollection<LcObjectNameLabel> Get(TBConnection connection, long[] fids)
        {
            // Uses the shared base-class lookup so that all FIDs are fetched from this feature
            // class in one call.
            return Get<LcObjectNameLabel, FeatureItemCollection<LcObjectNameLabel>>(
                connection, FEATURE_CLASS_NAME, fids);
        }

        private static log4net.ILog Log = log4net.LogManager.GetLogger(typeof(LcObjectNameLabel));
    }
}
