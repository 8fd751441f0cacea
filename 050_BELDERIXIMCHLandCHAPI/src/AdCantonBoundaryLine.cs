/*
 * Gives typed access to one feature of the LM_AD_CANTON_BOUNDARY_L class, a LineStringFeatureItem,
 * through nullable properties for DATE_LEGALIZED, ID_VALIDITY and UFID. Every getter and setter
 * goes straight to the wrapped feature's attribute collection, and no value is kept in a field of
 * this class. Callers obtain instances with CreateNew or the Get overloads on a TBConnection, and
 * can first test a feature with IsValidFeature, which compares class names without regard to case.
 */
namespace BELDERIX.IM.CH.LandCH.API
{
    using System;

    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;

    [FeatureItem(FEATURE_CLASS_NAME)]
    public class AdCantonBoundaryLine : LineStringFeatureItem
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(AdCantonBoundaryLine));

        public const string FEATURE_CLASS_NAME = "LM_AD_CANTON_BOUNDARY_L";

        public const string ATTRIBUTE_DATE_LEGALIZED = "DATE_LEGALIZED";
        public const string ATTRIBUTE_ID_VALIDITY = "ID_VALIDITY";
        public const string ATTRIBUTE_UFID = "UFID";

        public AdCantonBoundaryLine(Feature feature) : base(feature)
        {
        }

        #region Attributes

        /// <summary>
        /// The two attributes name the DATE_LEGALIZED column and the class and column pair under
        /// which its validation rule is looked up.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_DATE_LEGALIZED), AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DATE_LEGALIZED)]
        public DateTime? DateLegalized
        {
            // A database null maps to null; any other value is returned through ValueDateTime.
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_DATE_LEGALIZED];
                if (attribute.IsDBNull)
                {
                    return null;
                }
                return attribute.ValueDateTime;
            }
            // The nullable value is handed to the attribute as is; nothing in this setter checks
            // it against the validation rule named on the property.
            set
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_DATE_LEGALIZED];
                attribute.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_ID_VALIDITY), AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_VALIDITY)]
        public long? ValidityID
        {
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
        /// Overrides the base check on which class this item may wrap; a null class is logged at
        /// debug level and rejected with false rather than an exception.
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
        /// Throws ArgumentNullException on a null connection before FeatureClasses is touched, and
        /// FeatureClassNotFoundException when the class name is unknown.
        /// </summary>
        public static new AdCantonBoundaryLine CreateNew(TBConnection connection)
        {
            if (connection == null)
                throw new ArgumentNullException("connection");

            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            var feature = fc.CreateFeature();
            return new AdCantonBoundaryLine(feature);
        }

        /// <summary>
        /// For example, Get(connection, 42) with no feature 42 in the class returns null, not an
        /// empty wrapper.
        /// </summary>
        public static new AdCantonBoundaryLine Get(TBConnection connection, long fid)
        {
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var feature = fc.GetFeature(fid);
            if (feature == null)
                return null;

            return new AdCantonBoundaryLine(feature);
        }

        /// <summary>
        /// Passes the FID array and this class's name to the base generic Get, so each element of
        /// the returned collection is typed as AdCantonBoundaryLine.
        /// </summary>
        public static new FeatureItemCollection<AdCantonBoundaryLine> Get(TBConnection connection, long[] fids)
        {
            return Get<AdCantonBoundaryLine, FeatureItemCollection<AdCantonBoundaryLine>>(connection, FEATURE_CLASS_NAME, fids);
        }
    }
}
