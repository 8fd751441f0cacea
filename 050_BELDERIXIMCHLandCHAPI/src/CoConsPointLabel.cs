/*
 * Wraps a feature of the LM_CO_CONS_POINT_TBL label class, the table that CoConsPoint queries for
 * its labels, as a typed object with nullable font size and text style ids read and written
 * straight through the wrapped feature's attributes. New labels come from CreateNew and existing
 * ones from the Get overloads by FID. Both validation members accept only a name equal to the
 * class constant, ignoring case, and share a single static logger.
 */
namespace BELDERIX.IM.CH.LandCH.API
{
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;
    using System;

    /// <summary>
    /// Represents a(n) LM_CO_CONS_POINT_TBL Feature.
    /// </summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class CoConsPointLabel : LabelFeatureItem
    {
        /// <summary>
        /// This name must stay equal to the table name CoConsPoint uses when it collects its
        /// labels, or that lookup and this type part ways.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_CO_CONS_POINT_TBL";
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
        public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";

        public CoConsPointLabel(Feature feature)
            : base(feature)
        {
        }

        [FeatureAttribute(ATTRIBUTE_ID_FONTSIZE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_FONTSIZE)]
        public Nullable<long> FontsizeID
        {
            get
            {
                // NULL in the database is returned as null, so a label without a font size is not
                // mistaken for one with id 0.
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
                // The same NULL-to-null rule applies to the text style id.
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
        /// A null class gives false after a debug message; otherwise the comparison ignores case
        /// and culture, so lm_co_cons_point_tbl is accepted.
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
            return String.Equals(CoConsPointLabel.FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Static counterpart that hides the inherited one and checks the class of a given feature
        /// by the same rule.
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
            return String.Equals(CoConsPointLabel.FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Fails with ArgumentNullException for a null connection or FeatureClassNotFoundException
        /// when the class is absent; only then is a feature created and wrapped.
        /// </summary>
        public static CoConsPointLabel CreateNew(TBConnection connection)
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
            return new CoConsPointLabel(feature);
        }

        /// <summary>
        /// When the class holds no feature with this FID the method returns null.
        /// </summary>
        public static CoConsPointLabel Get(TBConnection connection, Int64 fid)
        {
            var featureClass = connection.FeatureClasses[CoConsPointLabel.FEATURE_CLASS_NAME];
            Feature feature = featureClass.GetFeature(fid);
            if (feature == null)
                return null;
            return new CoConsPointLabel(feature);
        }

        public static FeatureItemCollection<CoConsPointLabel> Get(TBConnection connection, Int64[] fids)
        {
            return FeatureItem.Get<CoConsPointLabel, FeatureItemCollection<CoConsPointLabel>>(connection, CoConsPointLabel.FEATURE_CLASS_NAME, fids);
        }

		private static log4net.ILog Log = log4net.LogManager.GetLogger(typeof(CoConsPointLabel));
    }
}
