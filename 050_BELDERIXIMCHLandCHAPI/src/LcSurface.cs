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
    /// PURPOSE: Typed API FeatureItem for Layer LM_LC_SURFACE based on FeatureClass LM_LC_SURFACE.
    /// </summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    [SuppressMessage("Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    
    public class LcSurface : FeatureItem
    {
        #region Constants

        /// <summary>
        /// Name of the feature class LM_LC_SURFACE.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_LC_SURFACE";

        /// <summary>
        /// Name of the attribute FID_AD_MUTPERIMETER
        /// </summary>
        public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";

        /// <summary>
        /// Name of the attribute FID_BU_BUILDING
        /// </summary>
        public const string ATTRIBUTE_FID_BU_BUILDING = "FID_BU_BUILDING";

        /// <summary>
        /// Name of the attribute ID_LC_TYPE
        /// </summary>
        public const string ATTRIBUTE_ID_LC_TYPE = "ID_LC_TYPE";

        /// <summary>
        /// Name of the attribute ID_QUALITY
        /// </summary>
        public const string ATTRIBUTE_ID_QUALITY = "ID_QUALITY";

        /// <summary>
        /// Name of the attribute UFID
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";

        #endregion Constants

        #region Logging

        /// <summary>
        /// Logger
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(LcSurface));

        #endregion Logging

        #region Constructors

        /// <summary>
        /// Construct the typed FeatureItem of the FeatureClass LM_LC_SURFACE and wrap the
        /// generic API feature.
        /// </summary>
        /// <param name="feature">generic API feature to wrap</param>
        public LcSurface(Feature feature)
            : base(feature)
        {
        }

        #endregion Constructors

        #region Properties

        #region Attributes

        /// <summary>
        /// FID_AD_MUTPERIMETER
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_AD_MUTPERIMETER)]
        [AttributeValidationRuleAttribute(FEATURE_CLASS_NAME, ATTRIBUTE_FID_AD_MUTPERIMETER)]
        public long? AdMutperimeterFID
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                // A database NULL is returned as null instead of being read through ValueLong, so
                // an unset link stays distinguishable from a real key value.
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }

            set
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                // A null value is written as is; the parent getter relies on null meaning no
                // mutation perimeter and then returns null without querying.
                attribute.Value = value;
            }
        }

        /// <summary>
        /// FID_BU_BUILDING
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_BU_BUILDING)]
        [AttributeValidationRuleAttribute(FEATURE_CLASS_NAME, ATTRIBUTE_FID_BU_BUILDING)]
        public long? BuBuildingFID
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_FID_BU_BUILDING];
                // Null means no building is linked; GetBuBuilding returns null in that case
                // without touching the connection.
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }

            set
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_FID_BU_BUILDING];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// ID_LC_TYPE
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_LC_TYPE)]
        [AttributeValidationRuleAttribute(FEATURE_CLASS_NAME, ATTRIBUTE_ID_LC_TYPE)]
        public long? LcTypeID
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_LC_TYPE];
                // The value is a key into a type table; it is only read and written here, and
                // nothing checks that the key exists.
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }

            set
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_LC_TYPE];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// ID_QUALITY
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_QUALITY)]
        [AttributeValidationRuleAttribute(FEATURE_CLASS_NAME, ATTRIBUTE_ID_QUALITY)]
        public long? QualityID
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_QUALITY];
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }

            set
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_QUALITY];
                // The setter accepts any long or null and passes it straight to the attribute;
                // validation, if any, comes from the attached validation rule.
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
        /// Get all child FeatureItems for the passed relationship LM_LC_CLASSIFICATION.
        /// </summary>
        /// <returns>the child FeatureItems for the relationship</returns>
        [ChildRelationAttribute("LM_LC_CLASSIFICATION", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<LcClassification> GetLcClassifications()
        {
            // Children are found by their FID_LC_SURFACE column matching this FID, not by the
            // FID/FID pair named in the relation attribute, so both must be kept in step if the
            // schema changes.
            FeatureItemCollection<LcClassification> result = Get<LcClassification, FeatureItemCollection<LcClassification>>(
                this.Connection,
                "LM_LC_CLASSIFICATION",
                "FID_LC_SURFACE",
                this.FID);
            return result;
        }

        /// <summary>
        /// Gets the count of all elements for the specfied relationship LM_LC_CLASSIFICATION.
        /// </summary>
        /// <returns>the count the child FeatureItems for the relationship</returns>
        public long GetLcClassificationsCount()
        {
            // The filter is built as "FID_LC_SURFACE" = <FID>, for example "FID_LC_SURFACE" =
            // 4711; the column name is quoted and the number is not, so the count matches the
            // query used by GetLcClassifications.
            var rows = this.Connection.FeatureClasses["LM_LC_CLASSIFICATION"]
                .GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_LC_SURFACE", this.FID));
            return rows;
        }

        /// <summary>
        /// Get all child FeatureItems for the passed relationship LM_LC_OBJECT_NAME.
        /// </summary>
        /// <returns>the child FeatureItems for the relationship</returns>
        [ChildRelationAttribute("LM_LC_OBJECT_NAME", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<LcObjectName> GetLcObjectNames()
        {
            FeatureItemCollection<LcObjectName> result = Get<LcObjectName, FeatureItemCollection<LcObjectName>>(
                this.Connection,
                "LM_LC_OBJECT_NAME",
                "FID_LC_SURFACE",
                this.FID);
            return result;
        }

        /// <summary>
        /// Gets the count of all elements for the specfied relationship LM_LC_OBJECT_NAME.
        /// </summary>
        /// <returns>the count the child FeatureItems for the relationship</returns>
        public long GetLcObjectNamesCount()
        {
            // Uses the same filter shape as the classification count; the count is taken in the
            // database without loading the object names.
            var rows = this.Connection.FeatureClasses["LM_LC_OBJECT_NAME"]
                .GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_LC_SURFACE", this.FID));
            return rows;
        }

        /// <summary>
        /// Get all child FeatureItems for the passed relationship LM_LC_OBJECT_NUMBER.
        /// </summary>
        /// <returns>the child FeatureItems for the relationship</returns>
        [ChildRelationAttribute("LM_LC_OBJECT_NUMBER", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<LcObjectNumber> GetLcObjectNumbers()
        {
            FeatureItemCollection<LcObjectNumber> result = Get<LcObjectNumber, FeatureItemCollection<LcObjectNumber>>(
                this.Connection,
                "LM_LC_OBJECT_NUMBER",
                "FID_LC_SURFACE",
                this.FID);
            return result;
        }

        /// <summary>
        /// Gets the count of all elements for the specfied relationship LM_LC_OBJECT_NUMBER.
        /// </summary>
        /// <returns>the count the child FeatureItems for the relationship</returns>
        public long GetLcObjectNumbersCount()
        {
            // Counts object numbers by the same foreign key; a count of 0 means the collection
            // from GetLcObjectNumbers would be empty.
            var rows = this.Connection.FeatureClasses["LM_LC_OBJECT_NUMBER"]
                .GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_LC_SURFACE", this.FID));
            return rows;
        }

        /// <summary>
        /// Gets the parent FeatureItem for the passed relationship LM_AD_MUTPERIMETER.
        /// </summary>
        /// <returns>the parent FeatureItem or null for no related object</returns>
        [ParentRelationAttribute("LM_AD_MUTPERIMETER", "FID", ATTRIBUTE_FID_AD_MUTPERIMETER)]
        public AdMutperimeter GetAdMutperimeter()
        {
            // Without a stored key there is nothing to look up, so null is returned without a
            // database query.
            if (!this.AdMutperimeterFID.HasValue)
            {
                return null;
            }

            // Returns whatever the generic loader yields for this FID, which may be null when the
            // key points to a missing record.
            return Get<AdMutperimeter>(
                this.Connection,
                "LM_AD_MUTPERIMETER",
                this.AdMutperimeterFID.Value);
        }

        /// <summary>
        /// Gets the parent FeatureItem for the passed relationship LM_BU_BUILDING.
        /// </summary>
        /// <returns>the parent FeatureItem or null for no related object</returns>
        [ParentRelationAttribute("LM_BU_BUILDING", "FID", ATTRIBUTE_FID_BU_BUILDING)]
        public BuBuilding GetBuBuilding()
        {
            // A surface without a building link returns null here; this is the usual case for
            // surfaces that are not building footprints.
            if (!this.BuBuildingFID.HasValue)
            {
                return null;
            }

            return Get<BuBuilding>(
                this.Connection,
                "LM_BU_BUILDING",
                this.BuBuildingFID.Value);
        }

        /// <summary>
        /// Get all child FeatureItems for the passed relationship LM_LC_SYMBOL.
        /// </summary>
        /// <returns>the child FeatureItems for the relationship</returns>
        [ChildRelationAttribute(LcSymbol.FEATURE_CLASS_NAME, "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<LcSymbol> GetLcSymbols()
        {
            // The class and column names come from LcSymbol's constants, so renaming them there
            // also updates this query and the count below.
            FeatureItemCollection<LcSymbol> result = Get<LcSymbol, FeatureItemCollection<LcSymbol>>(
                this.Connection,
                LcSymbol.FEATURE_CLASS_NAME,
                LcSymbol.ATTRIBUTE_FID_LC_SURFACE,
                this.FID);
            return result;
        }

        /// <summary>
        /// Gets the count of all elements for the specfied relationship LM_LC_SYMBOL.
        /// </summary>
        /// <returns>the count the child FeatureItems for the relationship</returns>
        public long GetLcSymbolsCount()
        {
            // Uses the same constants as GetLcSymbols so the count and the loaded collection
            // always use the same filter.
            var rows = this.Connection.FeatureClasses[LcSymbol.FEATURE_CLASS_NAME]
                .GetFeatureCount(string.Format("\"{0}\" = {1}", LcSymbol.ATTRIBUTE_FID_LC_SURFACE, this.FID));
            return rows;
        }

        #endregion Relationships

        /// <summary>
        /// Checks if the passed FeatureClass is valid.
        /// </summary>
        /// <param name="featureClass">FeatureClass to validate.</param>
        /// <returns>true if the FeatureClass is valid otherwise false.</returns>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // False is the default result, so a null class is rejected rather than throwing.
            var result = default(bool);
            if (featureClass is null)
            {
                Log.Debug("argument is null");
                return result;
            }
            // The guard avoids formatting the message when debug logging is off.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }
            // The name check ignores case, so "lm_lc_surface" is accepted as well as
            // "LM_LC_SURFACE".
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
            // Null input gives false rather than an exception, so callers can test arbitrary
            // features.
            if (feature is null)
            {
                Log.Debug("argument is null");
                return result;
            }
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }
            // Only the class name is compared; a feature of another class with the same name,
            // ignoring case, is also accepted.
            result = string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
            return result;
        }

        /// <summary>
        /// Create a new FeaturItem of type LcSurface an return it.
        /// </summary>
        /// <param name="connection">API connection to use</param>
        /// <returns>A new FeatureItem of type LcSurface.</returns>
        public static LcSurface CreateNew(TBConnection connection)
        {
            // The connection is required here; the Get overloads below do not check it and would
            // fail on first use instead.
            if (connection is null)
            {
                throw new ArgumentNullException(nameof(connection));
            }
            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A missing class raises a specific exception instead of a null reference error from
            // CreateFeature.
            if (featureClass is null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            // The new feature comes from the class; this method only wraps it and sets no
            // attributes.
            Feature feature = featureClass.CreateFeature();
            return new LcSurface(feature);
        }

        /// <summary>
        /// Load a FeatureItem of type LcSurface by FID.
        /// </summary>
        /// <param name="connection">API connection</param>
        /// <param name="fid">the FID to retrieve</param>
        /// <returns>The FeatureItem for the FID or NULL if the FID is not found.</returns>
        public static LcSurface Get(TBConnection connection, long fid)
        {
            // Unlike CreateNew, neither the connection nor the feature class is checked for null
            // here.
            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var feature = featureClass.GetFeature(fid);
            // An unknown FID gives null, not an exception.
            if (feature is null)
            {
                return null;
            }

            return new LcSurface(feature);
        }

        /// <summary>
        /// Load a collection of FeatureItems of type LcSurface by their FIDs
        /// </summary>
        /// <param name="connection">API connection</param>
        /// <param name="fids">the FIDs to retrieve</param>
        /// <returns>A typed collection with the FeatureItems for the FID</returns>
        public static FeatureItemCollection<LcSurface> Get(TBConnection connection, long[] fids)
        {
            // Records are loaded through the generic helper; how missing or duplicate FIDs are
            // handled depends on that helper.
            return Get<LcSurface, FeatureItemCollection<LcSurface>>(connection, FEATURE_CLASS_NAME, fids);
        }

        #endregion Methods
    }
}
