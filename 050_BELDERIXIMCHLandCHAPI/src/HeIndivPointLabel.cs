using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// Represents a FeatureItem of FeatureClass LM_HE_INDIV_POINT_TBL.
    /// </summary>
    [FeatureItem("LM_HE_INDIV_POINT_TBL")]
    public class HeIndivPointLabel : LabelFeatureItem
    {
        /// <summary>
        /// The FeatureClass name.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_HE_INDIV_POINT_TBL";

        #region Constructors

        /// <summary>
        /// Creates a new HeIndivPointLabel.
        /// </summary>
        /// <param name="feature"></param>
        public HeIndivPointLabel(Autodesk.Map.IM.Data.Feature feature)
            : base(feature)
        {
        }

        #endregion // Constructors

        /// <summary>
        /// The name of the attribute ID_FONTSIZE.
        /// </summary>
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";

        /// <summary>
        /// The name of the attribute ID_TEXTSTYLE.
        /// </summary>
        public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";

        /// <summary>
        /// The name of the attribute UFID.
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";

        #region FeatureAttributes

        /// <summary>
        /// Get or set the ID of the Fontsize.
        /// </summary>
        [FeatureAttribute("ID_FONTSIZE")]
        [AttributeValidationRule("LM_HE_INDIV_POINT_TBL", "ID_FONTSIZE")]
        public long? FontsizeID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                // Font size is stored as an ID; a NULL column reads as null, so an unset size is
                // not shown as 0.
                return attribute.IsDBNull ? null : (long?) attribute.ValueLong;
            }

            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                // The nullable value goes straight to the attribute, and assigning null is how the
                // font size ID is cleared.
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Get or set the ID of the Textstyle.
        /// </summary>
        [FeatureAttribute("ID_TEXTSTYLE")]
        [AttributeValidationRule("LM_HE_INDIV_POINT_TBL", "ID_TEXTSTYLE")]
        public long? TextstyleID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                // An unset text style reads as null for the same reason as the font size above.
                return attribute.IsDBNull ? null : (long?) attribute.ValueLong;
            }

            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Get or set the Ufid.
        /// </summary>
        [FeatureAttribute("UFID")]
        [AttributeValidationRule("LM_HE_INDIV_POINT_TBL", "UFID")]
        public long? Ufid
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
                // A NULL UFID reads as null; this property is named Ufid here but UFID in the
                // other classes.
                return attribute.IsDBNull ? null : (long?) attribute.ValueLong;
            }

            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_UFID];
                attribute.Value = value;
            }
        }
        #endregion // FeatureAttributes
       
        /// <summary>
        /// Validates the FeatureClass of the passed Feature.
        /// </summary>
        /// <param name="featureClass"></param>
        /// <returns>true if featureClass is valid</returns>
        protected override bool IsValidFeatureClass(Autodesk.Map.IM.Data.FeatureClass featureClass)
        {
            // A null class gives false instead of throwing.
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }
 
            // The guard avoids building the formatted debug message when that level is off.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }

            // The match is case-insensitive with the invariant culture; only LM_HE_INDIV_POINT_TBL
            // is accepted.
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, System.StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Validates the FeatureClass of the passed Feature.
        /// </summary>
        /// <param name="feature"></param>
        /// <returns>bool</returns>
        public static bool IsValidFeature(Autodesk.Map.IM.Data.Feature feature)
        {
            // A null feature is reported as false, so this can serve as a type test.
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }
 
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }

            // Only the class name is checked; whether a parent point exists is not.
            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, System.StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Create a new HeIndivPointLabel instance.
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static HeIndivPointLabel CreateNew(Autodesk.Map.IM.Data.TBConnection connection)
        {
            // A missing connection fails at once with ArgumentNullException.
            if (connection == null)
                throw new System.ArgumentNullException("connection");

            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A database without the label class gives FeatureClassNotFoundException, not a null
            // label.
            if (featureClass == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            // The label feature is created without any parent; FID_PARENT linking is left to the
            // caller.
            var feature = featureClass.CreateFeature();

            return new HeIndivPointLabel(feature);
        }

        /// <summary>
        /// Get a HeIndivPointLabel instance.
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="fid"></param>
        /// <returns></returns>
        public static HeIndivPointLabel Get(Autodesk.Map.IM.Data.TBConnection connection, long fid)
        {
            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var feature = featureClass.GetFeature(fid);
           
            // An unknown FID gives null.
            if (feature == null)
                return null;

            return new HeIndivPointLabel(feature);
        }

        /// <summary>
        /// Get a collection of HeIndivPointLabel instances.
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="fids"></param>
        /// <returns></returns>
        public static FeatureItemCollection<HeIndivPointLabel> Get(Autodesk.Map.IM.Data.TBConnection connection, long[] fids)
        {
            // All requested labels are loaded through the shared generic helper in one call.
            return Get<HeIndivPointLabel, FeatureItemCollection<HeIndivPointLabel>>(connection, FEATURE_CLASS_NAME, fids);
        }

        #region logger

        /// <summary>
        /// One logger per type; this field is not readonly, unlike in the sibling classes.
        /// </summary>
        private static log4net.ILog Log = log4net.LogManager.GetLogger(typeof(HeIndivPointLabel));

        #endregion // logger
    }
}
