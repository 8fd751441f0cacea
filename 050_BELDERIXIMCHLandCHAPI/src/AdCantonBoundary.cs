/*
 * Wraps one feature of the LM_AD_CANTON_BOUNDARY class as a typed object whose nullable properties
 * read and write the feature's columns directly. GetAdMutperimeter follows the stored
 * FID_AD_MUTPERIMETER value to load the linked AdMutperimeter. Instances come from CreateNew,
 * which makes a new feature, or from the Get overloads, which load existing features by FID
 * through a TBConnection.
 */
namespace BELDERIX.IM.CH.LandCH.API
{
    using System;

    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;

    [FeatureItem(FEATURE_CLASS_NAME)]
    public class AdCantonBoundary : FeatureItem
    {
        /// <summary>
        /// One logger for the class, used only by the two validation methods for debug output.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(AdCantonBoundary));

        public const string FEATURE_CLASS_NAME = "LM_AD_CANTON_BOUNDARY";

        public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";
        public const string ATTRIBUTE_UFID = "UFID";

        public AdCantonBoundary(Feature feature) : base(feature)
        {
        }

        #region Attributes

        [FeatureAttribute(ATTRIBUTE_FID_AD_MUTPERIMETER), AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_AD_MUTPERIMETER)]
        public long? AdMutperimeterFID
        {
            // A database null comes back as null, so callers can tell an empty column from a
            // stored number; any other value is read through ValueLong.
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                if (attribute.IsDBNull)
                {
                    return null;
                }
                return attribute.ValueLong;
            }
            set
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                attribute.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_UFID), AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public long? UFID
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_UFID];
                if (attribute.IsDBNull)
                {
                    return null;
                }
                return attribute.ValueLong;
            }
            set
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_UFID];
                attribute.Value = value;
            }
        }

        #endregion

        #region Associations

        /// <summary>
        /// Returns null without any lookup when the link column is empty; otherwise loads the
        /// LM_AD_MUTPERIMETER feature whose FID equals the stored value, using this item's
        /// connection.
        /// </summary>
        [ParentRelation("LM_AD_MUTPERIMETER", "FID", ATTRIBUTE_FID_AD_MUTPERIMETER)]
        public AdMutperimeter GetAdMutperimeter()
        {
            if (!this.AdMutperimeterFID.HasValue)
                return null;
            return Get<AdMutperimeter>(this.Connection, "LM_AD_MUTPERIMETER", this.AdMutperimeterFID.Value);
        }

        #endregion

        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            // The guard skips building the message, and reading featureClass.Name for it, when
            // debug logging is off.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }
            // Case is ignored under the invariant culture, so a class named lm_ad_canton_boundary
            // also passes.
            return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Declared with new, so it hides the base member rather than overriding it: a call made
        /// through the base type runs the base version, not this check.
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
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }
            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        public static new AdCantonBoundary CreateNew(TBConnection connection)
        {
            if (connection == null)
                throw new ArgumentNullException("connection");

            // An unknown class name becomes FeatureClassNotFoundException here, before
            // CreateFeature is reached.
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            var feature = fc.CreateFeature();
            return new AdCantonBoundary(feature);
        }

        /// <summary>
        /// Yields null when GetFeature finds no feature with the given FID, so the result must be
        /// checked before use.
        /// </summary>
        public static new AdCantonBoundary Get(TBConnection connection, long fid)
        {
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var feature = fc.GetFeature(fid);
            if (feature == null)
                return null;

            return new AdCantonBoundary(feature);
        }

        public static new FeatureItemCollection<AdCantonBoundary> Get(TBConnection connection, long[] fids)
        {
            return Get<AdCantonBoundary, FeatureItemCollection<AdCantonBoundary>>(connection, FEATURE_CLASS_NAME, fids);
        }
    }
}
