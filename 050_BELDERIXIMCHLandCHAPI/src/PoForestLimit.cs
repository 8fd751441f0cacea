namespace BELDERIX.IM.CH.LandCH.API
{
    using System;
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;
    using log4net;
    using Attribute = Autodesk.Map.IM.Data.Attribute;

    #region auto generated code. DO NOT EDIT THIS REGION!!
    /// <summary>Represents one entry of LM_PO_FOREST_LIMIT table</summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class PoForestLimit : LineStringFeatureItem
    {
        #region constants
        /// <summary>
        /// The feature class name of this feature item class.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_PO_FOREST_LIMIT";
        private static readonly ILog Log = LogManager.GetLogger(typeof(PoForestLimit));
        /// <summary>
        /// The attribute name for AdMutperimeterFID.
        /// </summary>
        public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";
        /// <summary>
        /// The attribute name for TypeID.
        /// </summary>
        public const string ATTRIBUTE_ID_TYPE = "ID_TYPE";
        /// <summary>
        /// The attribute name for Ufid.
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";
        #endregion

        #region properties
        /// <summary>Gets or sets the value of the attribute 'FID_AD_MUTPERIMETER'</summary>
        [FeatureAttribute(ATTRIBUTE_FID_AD_MUTPERIMETER)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_AD_MUTPERIMETER)]
        public Int64? AdMutperimeterFID
        {
            get
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                return attr.IsDBNull ? (Int64?)null : attr.ValueLong;
            }
            set
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                attr.Value = value;
            }
        }
        /// <summary>Gets or sets the value of the attribute 'ID_TYPE'</summary>
        [FeatureAttribute(ATTRIBUTE_ID_TYPE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_TYPE)]
        public Int64? TypeID
        {
            get
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_ID_TYPE];
                return attr.IsDBNull ? (Int64?)null : attr.ValueLong;
            }
            set
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_ID_TYPE];
                attr.Value = value;
            }
        }
        /// <summary>Gets or sets the value of the attribute 'UFID'</summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public Int64? Ufid
        {
            get
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_UFID];
                return attr.IsDBNull ? (Int64?)null : attr.ValueLong;
            }
            set
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_UFID];
                attr.Value = value;
            }
        }
        #endregion

        #region constructor
        /// <summary>
        /// Instantiates a new LandCHAPI.PoForestLimit
        /// </summary>
        /// <param name="feature">The <see cref="Feature"/> representing this <see cref="PoForestLimit"/></param>
        public PoForestLimit(Feature feature)
       : base(feature)
        {
        }
        #endregion

        #region methods
        /// <summary>Gets the related LandCHAPI.AdMutperimeter</summary>
        [ParentRelation("LM_AD_MUTPERIMETER", "FID", "FID_AD_MUTPERIMETER")]
        public AdMutperimeter GetAdMutperimeter()
        {
            if (!AdMutperimeterFID.HasValue)
            {
                return null;
            }

            return FeatureItem.Get<AdMutperimeter>(Connection, "LM_AD_MUTPERIMETER", AdMutperimeterFID.Value);
        }
        /// <summary>Validates the feature class using the current instance.</summary>
        /// <param name="featureClass">The feature class.</param>
        /// <returns>true if the feature class is a valid representation of this type of FeatureItem; otherwise false</returns>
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

            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion

        #region static methods
        /// <summary>Validates the feature using the type of this FeatureItem.</summary>
        /// <param name="feature">The feature.</param>
        /// <returns>true if the feature is a valid representation of this type of FeatureItem; otherwise false</returns>
        public static bool IsValidFeature(Feature feature)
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

            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Creates a new LandCHAPI.PoForestLimit
        /// </summary>
        /// <param name="connection">The TBConnection needed to create the LandCHAPI.PoForestLimit</param>
        /// <returns>The created instance of LandCHAPI.PoForestLimit</returns>
        public static PoForestLimit CreateNew(TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (featureClass == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }

            Feature feature = featureClass.CreateFeature();
            return new PoForestLimit(feature);
        }

        /// <summary>
        /// Gets the LandCHAPI.PoForestLimit with the given fid
        /// </summary>
        /// <param name="connection">The TBConnection to use to create the LandCHAPI.PoForestLimit.</param>
        /// <param name="fid">The fid of the item to open.</param>
        /// <returns>The specified instance of LandCHAPI.PoForestLimit or null if no LandCHAPI.PoForestLimit could be found with the specified fid.</returns>
        public static PoForestLimit Get(TBConnection connection, long fid)
        {
            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = featureClass.GetFeature(fid);

            if (feature == null)
            {
                return null;
            }

            return new PoForestLimit(feature);
        }

        /// <summary>
        /// Retrieves multiple LandCHAPI.PoForestLimit instances using an optimized lookup.
        /// </summary>
        /// <param name="connection">The TBConnection to use to retrieve the LandCHAPI.PoForestLimit instances.</param>
        /// <param name="fids">The fid of the items to retrieve.</param>
        /// <returns>The collection of found LandCHAPI.PoForestLimit. If no items were found, the collection is empty.</returns>
        public static FeatureItemCollection<PoForestLimit> Get(TBConnection connection, long[] fids)
        {
            return FeatureItem.Get<PoForestLimit, FeatureItemCollection<PoForestLimit>>(connection, FEATURE_CLASS_NAME, fids);
        }
        #endregion
        #endregion
    }
}
