#pragma warning disable IDE1006
#pragma warning disable SA1403

namespace BELDERIX.IM.CH.LandCH.API
{
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;
    using log4net;
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// PURPOSE: Typed API LineStringFeatureItem for Layer LM_LC_SURFACE_L based on FeatureClass LM_LC_SURFACE_L.
    /// </summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    [SuppressMessage("Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    
    public class LcSurfaceLine : LineStringFeatureItem
    {
        #region Constants

        /// <summary>
        /// Name of the feature class LM_LC_SURFACE_L.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_LC_SURFACE_L";

        /// <summary>
        /// Name of the attribute ID_LINETYPE
        /// </summary>
        public const string ATTRIBUTE_ID_LINETYPE = "ID_LINETYPE";

        /// <summary>
        /// Name of the attribute ID_LINETYPE_OV
        /// </summary>
        public const string ATTRIBUTE_ID_LINETYPE_OV = "ID_LINETYPE_OV";

        /// <summary>
        /// Name of the attribute SYSTEM_CREATED
        /// </summary>
        public const string ATTRIBUTE_SYSTEM_CREATED = "SYSTEM_CREATED";

        /// <summary>
        /// Name of the attribute UFID
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";

        #endregion Constants

        #region Logging

        /// <summary>
        /// Logger
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(LcSurfaceLine));

        #endregion Logging

        #region Constructors

        /// <summary>
        /// Construct the typed FeatureItem of the FeatureClass LM_LC_SURFACE_L and wrap the
        /// generic API feature.
        /// </summary>
        /// <param name="feature">generic API feature to wrap</param>
        public LcSurfaceLine(Feature feature)
            : base(feature)
        {
        }

        #endregion Constructors

        #region Properties

        #region Attributes

        /// <summary>
        /// ID_LINETYPE
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_LINETYPE)]
        [AttributeValidationRuleAttribute(FEATURE_CLASS_NAME, ATTRIBUTE_ID_LINETYPE)]
        public long? LinetypeID
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_LINETYPE];
                // A database NULL is returned as null, so an unset line type is not read as a
                // number.
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }

            set
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_LINETYPE];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// ID_LINETYPE_OV
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_LINETYPE_OV)]
        [AttributeValidationRuleAttribute(FEATURE_CLASS_NAME, ATTRIBUTE_ID_LINETYPE_OV)]
        public long? LinetypeOvID
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_LINETYPE_OV];
                // This is the second line type attribute; it is read and written independently of
                // ID_LINETYPE, with no link between the two here.
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }

            set
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_LINETYPE_OV];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// SYSTEM_CREATED
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_SYSTEM_CREATED)]
        [AttributeValidationRuleAttribute(FEATURE_CLASS_NAME, ATTRIBUTE_SYSTEM_CREATED)]
        public double? SystemCreated
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_SYSTEM_CREATED];
                // This attribute is held as a double, not as a long or bool, so a caller must
                // compare numbers such as 0 or 1 and not true or false.
                return attribute.IsDBNull ? (double?)null : attribute.ValueDouble;
            }

            set
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_SYSTEM_CREATED];
                // Null clears the value; any other double is stored unchanged.
                attribute.Value = value;
            }
        }

        /// <summary>
        /// UFID
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRuleAttribute(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public long? UFID
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_UFID];
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }

            set
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_UFID];
                attribute.Value = value;
            }
        }

        #endregion Attributes

        #endregion Properties

        #region Methods

        /// <summary>
        /// Checks if the passed FeatureClass is valid.
        /// </summary>
        /// <param name="featureClass">FeatureClass to validate.</param>
        /// <returns>true if the FeatureClass is valid otherwise false.</returns>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            var result = default(bool);
            // A null class gives false, logged at debug level only.
            if (featureClass is null)
            {
                Log.Debug("argument is null");
                return result;
            }
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }
            // The name check ignores case, for example "lm_lc_surface_l" matches.
            result = string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
            return result;
        }

        /// <summary>
        /// Checks if the passed Feature is valid.
        /// </summary>
        /// <param name="feature">Feature to validate.</param>
        /// <returns>true if the Feature is valid otherwise false.</returns>
        public static bool IsValidFeature(Feature feature)
        {
            var result = default(bool);
            if (feature is null)
            {
                Log.Debug("argument is null");
                return result;
            }
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }
            // Only the class name decides validity; the geometry type is not checked here.
            result = string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
            return result;
        }

        /// <summary>
        /// Create a new FeaturItem of type LcSurfaceLine an return it.
        /// </summary>
        /// <param name="connection">API connection to use</param>
        /// <returns>A new FeatureItem of type LcSurfaceLine.</returns>
        public static LcSurfaceLine CreateNew(TBConnection connection)
        {
            // The connection is checked here but not in the Get overloads.
            if (connection is null)
            {
                throw new ArgumentNullException(nameof(connection));
            }
            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A missing class raises a specific exception before CreateFeature would fail.
            if (featureClass is null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            Feature feature = featureClass.CreateFeature();
            return new LcSurfaceLine(feature);
        }

        /// <summary>
        /// Load a FeatureItem of type LcSurfaceLine by FID.
        /// </summary>
        /// <param name="connection">API connection</param>
        /// <param name="fid">the FID to retrieve</param>
        /// <returns>The FeatureItem for the FID or NULL if the FID is not found.</returns>
        public static LcSurfaceLine Get(TBConnection connection, long fid)
        {
            // There is no null check on the connection or the class; a missing class fails here
            // with a null reference.
            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var feature = featureClass.GetFeature(fid);
            // An FID that is not found gives null.
            if (feature is null)
            {
                return null;
            }

            return new LcSurfaceLine(feature);
        }

        /// <summary>
        /// Load a collection of FeatureItems of type LcSurfaceLine by their FIDs
        /// </summary>
        /// <param name="connection">API connection</param>
        /// <param name="fids">the FIDs to retrieve</param>
        /// <returns>A typed collection with the FeatureItems for the FID</returns>
        public static FeatureItemCollection<LcSurfaceLine> Get(TBConnection connection, long[] fids)
        {
            // Loading by several FIDs is delegated to the generic helper with this class name.
            return Get<LcSurfaceLine, FeatureItemCollection<LcSurfaceLine>>(connection, FEATURE_CLASS_NAME, fids);
        }

        #endregion Methods
    }
}
