/*
 * Wraps one feature of the LM_AD_DISTRICT_BOUNDARY class with nullable properties for
 * DISTRICT_NUMBER, FID_AD_MUTPERIMETER, ID_DISTRICT_NAME and UFID, each reading or writing the
 * feature's column on every access. The FID_AD_MUTPERIMETER value is the key GetAdMutperimeter
 * uses to load the linked AdMutperimeter, so setting that property changes what the association
 * returns. Instances are made by CreateNew or loaded by FID through the Get overloads, and
 * IsValidFeature and IsValidFeatureClass accept only the class named by FEATURE_CLASS_NAME,
 * compared without regard to case.
 */
namespace BELDERIX.IM.CH.LandCH.API
{
    using System;

    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;

    [FeatureItem(FEATURE_CLASS_NAME)]
    public class AdDistrictBoundary : FeatureItem
    {
        /// <summary>
        /// Static logger shared by all instances; it writes debug messages from the validation
        /// methods only.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(AdDistrictBoundary));

        public const string FEATURE_CLASS_NAME = "LM_AD_DISTRICT_BOUNDARY";

        public const string ATTRIBUTE_DISTRICT_NUMBER = "DISTRICT_NUMBER";
        public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";
        public const string ATTRIBUTE_ID_DISTRICT_NAME = "ID_DISTRICT_NAME";
        public const string ATTRIBUTE_UFID = "UFID";

        public AdDistrictBoundary(Feature feature) : base(feature)
        {
        }

        #region Attributes
        
        /// <summary>
        /// Typed as double, unlike the other numeric properties here, which are long.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_DISTRICT_NUMBER), AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DISTRICT_NUMBER)]
        public double? DistrictNumber
        {
            // A database null yields null; otherwise ValueDouble is returned, so a stored 12 comes
            // back as 12.0.
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_DISTRICT_NUMBER];
                if (attribute.IsDBNull)
                {
                    return null;
                }
                return attribute.ValueDouble;
            }
            set
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_DISTRICT_NUMBER];
                attribute.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_FID_AD_MUTPERIMETER), AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_AD_MUTPERIMETER)]
        public long? AdMutperimeterFID
        {
            // Null means no linked LM_AD_MUTPERIMETER feature; GetAdMutperimeter relies on this to
            // skip the lookup.
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                if (attribute.IsDBNull)
                {
                    return null;
                }
                return attribute.ValueLong;
            }
            // Writing here changes the key GetAdMutperimeter reads, so a later call loads the
            // newly referenced feature, or null when set to null.
            set
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                attribute.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_ID_DISTRICT_NAME), AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_DISTRICT_NAME)]
        public long? DistrictNameID
        {
            // Read as a long through ValueLong; a database null is mapped to null first.
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_DISTRICT_NAME];
                if (attribute.IsDBNull)
                {
                    return null;
                }
                return attribute.ValueLong;
            }
            set
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_DISTRICT_NAME];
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
        /// The attribute names the parent table LM_AD_MUTPERIMETER, its FID column and the local
        /// FID_AD_MUTPERIMETER column that holds the key.
        /// </summary>
        [ParentRelation("LM_AD_MUTPERIMETER", "FID", ATTRIBUTE_FID_AD_MUTPERIMETER)]
        public AdMutperimeter GetAdMutperimeter()
        {
            // Each access to AdMutperimeterFID reads the column again; the value is checked here
            // before Value is used, so Value is never read from an empty nullable.
            if (!this.AdMutperimeterFID.HasValue)
                return null;
            return Get<AdMutperimeter>(this.Connection, "LM_AD_MUTPERIMETER", this.AdMutperimeterFID.Value);
        }

        #endregion

        /// <summary>
        /// A null class is logged and rejected with false; otherwise the result is a
        /// case-insensitive comparison with FEATURE_CLASS_NAME under the invariant culture.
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
        /// Hides the base static member through new, so it takes effect only when called as
        /// AdDistrictBoundary.IsValidFeature.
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

        /// <summary>
        /// Fails fast with ArgumentNullException for a null connection and with
        /// FeatureClassNotFoundException when the connection has no class of this name.
        /// </summary>
        public static new AdDistrictBoundary CreateNew(TBConnection connection)
        {
            if (connection == null)
                throw new ArgumentNullException("connection");

            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            var feature = fc.CreateFeature();
            return new AdDistrictBoundary(feature);
        }

        /// <summary>
        /// Returns null when no feature with the FID exists, e.g. Get(connection, 7) with no
        /// feature 7 gives null.
        /// </summary>
        public static new AdDistrictBoundary Get(TBConnection connection, long fid)
        {
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var feature = fc.GetFeature(fid);
            if (feature == null)
                return null;

            return new AdDistrictBoundary(feature);
        }

        /// <summary>
        /// Delegates to the base generic Get with this class's name, so each element of the
        /// returned collection is typed as AdDistrictBoundary.
        /// </summary>
        public static new FeatureItemCollection<AdDistrictBoundary> Get(TBConnection connection, long[] fids)
        {
            return Get<AdDistrictBoundary, FeatureItemCollection<AdDistrictBoundary>>(connection, FEATURE_CLASS_NAME, fids);
        }
    }
}
