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
    /// PURPOSE: Typed API PointFeatureItem for Layer LM_LC_SYMBOL based on FeatureClass LM_LC_SYMBOL.
    /// </summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    [SuppressMessage("Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    
    public class LcSymbol : PointFeatureItem
    {
        #region Constants

        /// <summary>
        /// Name of the feature class LM_LC_SYMBOL.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_LC_SYMBOL";

        /// <summary>
        /// Name of the attribute FID_LC_SURFACE
        /// </summary>
        public const string ATTRIBUTE_FID_LC_SURFACE = "FID_LC_SURFACE";

        /// <summary>
        /// Name of the attribute ID_PLAN_CATEGORY
        /// </summary>
        public const string ATTRIBUTE_ID_PLAN_CATEGORY = "ID_PLAN_CATEGORY";

        /// <summary>
        /// Name of the attribute ID_SYMBOL_TYPE
        /// </summary>
        public const string ATTRIBUTE_ID_SYMBOL_TYPE = "ID_SYMBOL_TYPE";

        /// <summary>
        /// Name of the attribute ID_SYMBOLSIZE
        /// </summary>
        public const string ATTRIBUTE_ID_SYMBOLSIZE = "ID_SYMBOLSIZE";

        /// <summary>
        /// Name of the attribute ID_VISIBLE
        /// </summary>
        public const string ATTRIBUTE_ID_VISIBLE = "ID_VISIBLE";

        /// <summary>
        /// Name of the attribute UFID
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";

        #endregion Constants

        #region Logging

        /// <summary>
        /// Logger
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(LcSymbol));

        #endregion Logging

        #region Constructors

        /// <summary>
        /// Construct the typed FeatureItem of the FeatureClass LM_LC_SYMBOL and wrap the
        /// generic API feature.
        /// </summary>
        /// <param name="feature">generic API feature to wrap</param>
        public LcSymbol(Feature feature)
            : base(feature)
        {
        }

        #endregion Constructors

        #region Properties

        #region Attributes

        /// <summary>
        /// FID_LC_SURFACE
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_LC_SURFACE)]
        [AttributeValidationRuleAttribute(FEATURE_CLASS_NAME, ATTRIBUTE_FID_LC_SURFACE)]
        public long? LcSurfaceFID
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_FID_LC_SURFACE];
                // Null means the symbol belongs to no surface; GetLcSurface then returns null
                // without a query.
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }

            set
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_FID_LC_SURFACE];
                // This column is the key LcSurface uses to find its symbols and count them, so
                // changing it moves the symbol to another surface.
                attribute.Value = value;
            }
        }

        /// <summary>
        /// ID_PLAN_CATEGORY
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_PLAN_CATEGORY)]
        [AttributeValidationRuleAttribute(FEATURE_CLASS_NAME, ATTRIBUTE_ID_PLAN_CATEGORY)]
        public long? PlanCategoryID
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_PLAN_CATEGORY];
                // A database NULL is returned as null, not as 0.
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }

            set
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_PLAN_CATEGORY];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// ID_SYMBOL_TYPE
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_SYMBOL_TYPE)]
        [AttributeValidationRuleAttribute(FEATURE_CLASS_NAME, ATTRIBUTE_ID_SYMBOL_TYPE)]
        public long? SymbolTypeID
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_SYMBOL_TYPE];
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }

            set
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_SYMBOL_TYPE];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// ID_SYMBOLSIZE
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_SYMBOLSIZE)]
        [AttributeValidationRuleAttribute(FEATURE_CLASS_NAME, ATTRIBUTE_ID_SYMBOLSIZE)]
        public long? SymbolSizeID
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_SYMBOLSIZE];
                // This is an ID into a size table and not the size itself; it is stored unchanged.
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }

            set
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_SYMBOLSIZE];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// ID_VISIBLE
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_VISIBLE)]
        [AttributeValidationRuleAttribute(FEATURE_CLASS_NAME, ATTRIBUTE_ID_VISIBLE)]
        public double? VisibleID
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_VISIBLE];
                // Unlike the other ID attributes, this one is read as a double, so callers get
                // double? and must compare it as a number.
                return attribute.IsDBNull ? (double?)null : attribute.ValueDouble;
            }

            set
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_VISIBLE];
                // Any double or null is written unchanged; the range is not checked here.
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

        #region Relationships

        /// <summary>
        /// Gets the parent FeatureItem for the passed relationship LM_LC_SURFACE.
        /// </summary>
        /// <returns>the parent FeatureItem or null for no related object</returns>
        [ParentRelationAttribute(LcSurface.FEATURE_CLASS_NAME, "FID", ATTRIBUTE_FID_LC_SURFACE)]
        public LcSurface GetLcSurface()
        {
            // Without a surface key there is no parent to load, so null is returned without a
            // database query.
            if (!this.LcSurfaceFID.HasValue)
            {
                return null;
            }

            // Uses LcSurface's class name constant so the parent lookup follows any rename there;
            // a dangling key may still yield null.
            return Get<LcSurface>(
                this.Connection,
                LcSurface.FEATURE_CLASS_NAME,
                this.LcSurfaceFID.Value);
        }

        #endregion Relationships

        /// <summary>
        /// Checks if the passed FeatureClass is valid.
        /// </summary>
        /// <param name="featureClass">FeatureClass to validate.</param>
        /// <returns>true if the FeatureClass is valid otherwise false.</returns>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            var result = default(bool);
            // A null class gives false instead of throwing.
            if (featureClass is null)
            {
                Log.Debug("argument is null");
                return result;
            }
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }
            // The name check ignores case.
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
            // Only the class name is compared, so any feature whose class matches "LM_LC_SYMBOL",
            // ignoring case, passes.
            result = string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
            return result;
        }

        /// <summary>
        /// Create a new FeaturItem of type LcSymbol an return it.
        /// </summary>
        /// <param name="connection">API connection to use</param>
        /// <returns>A new FeatureItem of type LcSymbol.</returns>
        public static LcSymbol CreateNew(TBConnection connection)
        {
            // The connection is checked here but not in Get.
            if (connection is null)
            {
                throw new ArgumentNullException(nameof(connection));
            }
            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A missing class raises a specific exception instead of a null reference error.
            if (featureClass is null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            Feature feature = featureClass.CreateFeature();
            return new LcSymbol(feature);
        }

        /// <summary>
        /// Load a FeatureItem of type LcSymbol by FID.
        /// </summary>
        /// <param name="connection">API connection</param>
        /// <param name="fid">the FID to retrieve</param>
        /// <returns>The FeatureItem for the FID or NULL if the FID is not found.</returns>
        public static LcSymbol Get(TBConnection connection, long fid)
        {
            // Neither the connection nor the class is checked, so a missing class fails here.
            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var feature = featureClass.GetFeature(fid);
            // An unknown FID gives null rather than an exception.
            if (feature is null)
            {
                return null;
            }

            return new LcSymbol(feature);
        }

        /// <summary>
        /// Load a collection of FeatureItems of type LcSymbol by their FIDs
        /// </summary>
        /// <param name="connection">API connection</param>
        /// <param name="fids">the FIDs to retrieve</param>
        /// <returns>A typed collection with the FeatureItems for the FID</returns>
        public static FeatureItemCollection<LcSymbol> Get(TBConnection connection, long[] fids)
        {
            // Loading by several FIDs is delegated to the generic helper; an empty array is passed
            // on unchanged.
            return Get<LcSymbol, FeatureItemCollection<LcSymbol>>(connection, FEATURE_CLASS_NAME, fids);
        }

        #endregion Methods
    }
}
