/*
 * Wraps one row of LM_SE_SERVITUDE_TBL as a label feature, exposing its font size, text style and
 * UFID columns as nullable longs. SeServitude.GetSeServitudeLabels finds these rows through their
 * FID_PARENT column, so each label is tied to the servitude whose FID it stores there. Instances
 * come from CreateNew or the two Get overloads, and both validation methods accept only the
 * LM_SE_SERVITUDE_TBL class name, ignoring case.
 */
namespace BELDERIX.IM.CH.LandCH.API {
    #region References

    using System;
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;
    using log4net;

    #endregion

    [FeatureItem("LM_SE_SERVITUDE_TBL")]
    public class SeServitudeLabel : LabelFeatureItem {
        public const string FEATURE_CLASS_NAME =
            "LM_SE_SERVITUDE_TBL";
        public const string ATTRIBUTE_ID_FONTSIZE =
            "ID_FONTSIZE";
        public const string ATTRIBUTE_ID_TEXTSTYLE =
            "ID_TEXTSTYLE";
        public const string ATTRIBUTE_UFID =
            "UFID";

        /// <summary>
        /// One logger is shared by the static and instance validation methods.
        /// </summary>
        private static ILog Log = LogManager.GetLogger(typeof(SeServitudeLabel));

        public SeServitudeLabel(Feature feature)
            : base(feature) {
        }

        [FeatureAttribute(ATTRIBUTE_ID_FONTSIZE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_FONTSIZE)]
        public long? FontsizeID {
            get {
                // The attribute type is written out in full because "using System" also brings in
                // System.Attribute, which would make the short name ambiguous.
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                // A database null becomes a C# null; otherwise the stored code is returned as a
                // long.
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }
            set {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                // The nullable value is assigned unchanged, so null from the caller reaches the
                // attribute as null.
                attribute.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_ID_TEXTSTYLE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_TEXTSTYLE)]
        public long? TextstyleID {
            get {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                if (attribute.IsDBNull)
                    return null;

                // Text style codes use the same long/null mapping as the font size.
                return attribute.ValueLong;
            }
            set {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                attribute.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public long? Ufid {
            get {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
                if (attribute.IsDBNull)
                    return null;

                // UFID is read like the two style codes.
                return attribute.ValueLong;
            }
            set {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Checks if the feature class is valid for this class definition.
        /// </summary>
        /// <param name="featureClass"></param>
        /// <returns>
        /// true, if valid feature class
        /// false, if invalid feature class
        /// </returns>
        protected override bool IsValidFeatureClass(FeatureClass featureClass) {
            // A null class is logged and rejected with false instead of throwing.
            if (featureClass == null) {
                Log.Debug("argument is null");
                return false;
            }

            // The guard avoids formatting the message when debug logging is off.
            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            // Invariant, case-insensitive match, so "lm_se_servitude_tbl" is accepted like the
            // upper-case name.
            return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Checks if the f eature is valid for this class definition.
        /// </summary>
        /// <param name="feature"></param>
        /// <returns>
        /// true, if valid feature
        /// false, if invalid feature
        /// </returns>
        public static bool IsValidFeature(Feature feature) {
            // A null feature gives false after a debug message.
            if (feature == null) {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

            // Only the feature's class name decides the result.
            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// ceate a new feature item
        /// </summary>
        /// <param name="connection"></param>
        /// <returns>FeatureItem</returns>
        public static SeServitudeLabel CreateNew(TBConnection connection) {
            // A null connection raises ArgumentNullException before any lookup.
            if (connection == null) {
                throw new ArgumentNullException("connection");
            }

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // An unknown class raises FeatureClassNotFoundException, so creation fails with an
            // exception rather than returning null.
            if (fc == null) {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }

            // No attributes are set here; the caller fills the codes and the label's parent link
            // afterwards.
            Feature feat = fc.CreateFeature();

            return new SeServitudeLabel(feat);
        }

        /// <summary>
        /// get a feature by fid
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="fid"></param>
        /// <returns></returns>
        public static SeServitudeLabel Get(TBConnection connection, long fid) {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feat = fc.GetFeature(fid);
            // When GetFeature returns null for the FID, the method returns null instead of
            // wrapping it.
            if (feat == null) return null;
            return new SeServitudeLabel(feat);
        }

        /// <summary>
        /// get an IEnumerable<SeServitudeLabel> of selected fids
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="fids"></param>
        /// <returns>FeatureItemCollection<SeServitudeLabel> or null</returns>
        public static FeatureItemCollection<SeServitudeLabel> Get(TBConnection connection, long[] fids) {
            // Delegates to the generic base lookup restricted to LM_SE_SERVITUDE_TBL and casts the
            // result to the typed label collection.
            return (FeatureItemCollection<SeServitudeLabel>)
                    FeatureItem.Get<SeServitudeLabel, FeatureItemCollection<SeServitudeLabel>>(connection, FEATURE_CLASS_NAME, fids);
        }
    }
}
