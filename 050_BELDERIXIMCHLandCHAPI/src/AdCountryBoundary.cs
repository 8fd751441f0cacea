/*
 * Maps a feature of the LM_AD_COUNTRY_BOUNDARY class onto a LineStringFeatureItem with nullable
 * DATE_LEGALIZED, ID_VALIDITY and UFID properties. The properties hold no state of their own: each
 * access looks the attribute up by its column name on the wrapped feature. CreateNew adds a new
 * feature to the class on the given connection, the Get overloads wrap existing features found by
 * FID, and the validation methods accept only features whose class name matches
 * FEATURE_CLASS_NAME, ignoring case.
 */
namespace BELDERIX.IM.CH.LandCH.API
{
    using System;

    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;

    [FeatureItem(FEATURE_CLASS_NAME)]
    public class AdCountryBoundary : LineStringFeatureItem
    {
        /// <summary>
        /// Static and shared by all instances; only the validation methods write to it.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(AdCountryBoundary));

        /// <summary>
        /// Used by the class attribute, the validation rules, the name checks and every lookup, so
        /// changing it moves all of them together.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_AD_COUNTRY_BOUNDARY";

        public const string ATTRIBUTE_DATE_LEGALIZED = "DATE_LEGALIZED";
        public const string ATTRIBUTE_ID_VALIDITY = "ID_VALIDITY";
        public const string ATTRIBUTE_UFID = "UFID";

        public AdCountryBoundary(Feature feature) : base(feature)
        {
        }

        #region Attributes

        [FeatureAttribute(ATTRIBUTE_DATE_LEGALIZED), AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DATE_LEGALIZED)]
        public DateTime? DateLegalized
        {
            // Returns null on a database null instead of reading ValueDateTime, so an unset date
            // never turns into a DateTime value.
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_DATE_LEGALIZED];
                if (attribute.IsDBNull)
                {
                    return null;
                }
                return attribute.ValueDateTime;
            }
            set
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_DATE_LEGALIZED];
                attribute.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_ID_VALIDITY), AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_VALIDITY)]
        public long? ValidityID
        {
            // Same pattern as DateLegalized: a database null becomes null, anything else is read
            // as a long.
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_VALIDITY];
                if (attribute.IsDBNull)
                {
                    return null;
                }
                return attribute.ValueLong;
            }
            set
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_VALIDITY];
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

        /// <summary>
        /// Returns false for a null class after a debug log entry; otherwise true only when the
        /// names match ignoring case, e.g. Lm_Ad_Country_Boundary is accepted.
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
            return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Static and declared with new, so it must be called on AdCountryBoundary itself; a call
        /// through the base type reaches the base method instead.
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
            // The name is read from the feature's own class, so a feature belonging to any other
            // class yields false even when its FID exists here too.
            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Both checks run before CreateFeature, so a failing call adds nothing to the class.
        /// </summary>
        public static new AdCountryBoundary CreateNew(TBConnection connection)
        {
            if (connection == null)
                throw new ArgumentNullException("connection");

            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            var feature = fc.CreateFeature();
            return new AdCountryBoundary(feature);
        }

        /// <summary>
        /// The lookup is by FID within this class only; a missing feature gives null rather than an
        /// exception.
        /// </summary>
        public static new AdCountryBoundary Get(TBConnection connection, long fid)
        {
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var feature = fc.GetFeature(fid);
            if (feature == null)
                return null;

            return new AdCountryBoundary(feature);
        }

        /// <summary>
        /// The base generic Get receives this class's name, so the FIDs are resolved against
        /// LM_AD_COUNTRY_BOUNDARY only.
        /// </summary>
        public static new FeatureItemCollection<AdCountryBoundary> Get(TBConnection connection, long[] fids)
        {
            return Get<AdCountryBoundary, FeatureItemCollection<AdCountryBoundary>>(connection, FEATURE_CLASS_NAME, fids);
        }
    }
}
