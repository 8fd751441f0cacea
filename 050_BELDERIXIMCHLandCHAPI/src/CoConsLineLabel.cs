/*
 * Wraps a feature of the LM_CO_CONS_LINE_TBL label class in a typed object whose two nullable id
 * properties read and write the wrapped feature's attributes directly, holding no copy of their
 * values. Instances come from CreateNew, which makes a fresh feature in that class, or from the
 * Get overloads, which look features up by FID. The validation members accept a class or feature
 * only when its name matches the class constant, ignoring case, and they log through one static
 * logger shared by all instances.
 */
namespace BELDERIX.IM.CH.LandCH.API
{
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;
    using System;

    /// <summary>
    /// Represents a(n) LM_CO_CONS_LINE_TBL Feature.
    /// </summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class CoConsLineLabel : LabelFeatureItem
    {
        /// <summary>
        /// The class name is used for the FeatureItem attribute, for the lookups and for every name
        /// check below, so changing it changes all of them together.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_CO_CONS_LINE_TBL";
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
        public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";

        public CoConsLineLabel(Feature feature)
            : base(feature)
        {
        }

        [FeatureAttribute(ATTRIBUTE_ID_FONTSIZE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_FONTSIZE)]
        public Nullable<long> FontsizeID
        {
            get
            {
                // A database NULL is returned as null rather than read as a number, so callers can
                // tell an unset font size from a stored value such as 0.
                var attr = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                if (attr.IsDBNull)
                    return null;
                return attr.ValueLong;
            }
            set
            {
                var attr = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                attr.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_ID_TEXTSTYLE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_TEXTSTYLE)]
        public Nullable<long> TextstyleID
        {
            get
            {
                var attr = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                if (attr.IsDBNull)
                    return null;
                return attr.ValueLong;
            }
            set
            {
                var attr = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                attr.Value = value;
            }
        }

        /// <summary>
        /// The match ignores case and culture, so a class named lm_co_cons_line_tbl passes; a null
        /// class is logged and rejected with false instead of throwing.
        /// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }
            return String.Equals(CoConsLineLabel.FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Hides the inherited static check of the same name with the same rule, but reads the
        /// class name through the feature's own FeatureClass.
        /// </summary>
        public static new bool IsValidFeature(Feature feature)
        {
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID,feature.FeatureClass);
            }
            return String.Equals(CoConsLineLabel.FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// The null connection and a missing feature class are both reported by exceptions before
        /// any feature is created.
        /// </summary>
        public static CoConsLineLabel CreateNew(TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (featureClass == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            var feature = featureClass.CreateFeature();
            return new CoConsLineLabel(feature);
        }

        public static CoConsLineLabel Get(TBConnection connection, Int64 fid)
        {
            var featureClass = connection.FeatureClasses[CoConsLineLabel.FEATURE_CLASS_NAME];
            Feature feature = featureClass.GetFeature(fid);
            // An FID with no feature gives null rather than a wrapper around nothing.
            if (feature == null)
                return null;
            return new CoConsLineLabel(feature);
        }

        public static FeatureItemCollection<CoConsLineLabel> Get(TBConnection connection, Int64[] fids)
        {
            return FeatureItem.Get<CoConsLineLabel, FeatureItemCollection<CoConsLineLabel>>(connection, CoConsLineLabel.FEATURE_CLASS_NAME, fids);
        }

		private static log4net.ILog Log = log4net.LogManager.GetLogger(typeof(CoConsLineLabel));
    }
}
