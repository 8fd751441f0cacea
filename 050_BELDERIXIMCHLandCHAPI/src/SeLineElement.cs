namespace BELDERIX.IM.CH.LandCH.API
{
    using System;
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;
    using log4net;
    using Attribute = Autodesk.Map.IM.Data.Attribute;

    #region auto generated code. DO NOT EDIT THIS REGION!!
    /// <summary>Represents one entry of LM_SE_LINE_ELEMENT table</summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class SeLineElement : LineStringFeatureItem
    {
        #region constants
        private static readonly ILog Log = LogManager.GetLogger(typeof(SeLineElement));
        /// <summary>
        /// The feature class name of this feature item class.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_SE_LINE_ELEMENT";
        /// <summary>
        /// The attribute name for SeServitudeFID.
        /// </summary>
        public const string ATTRIBUTE_FID_SE_SERVITUDE = "FID_SE_SERVITUDE";
        /// <summary>
        /// The attribute name for LineTypeID.
        /// </summary>
        public const string ATTRIBUTE_ID_LINETYPE = "ID_LINETYPE";
        /// <summary>
        /// The attribute name for UFID.
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";
        #endregion

        #region properties
        /// <summary>Gets or sets the value of the attribute 'FID_SE_SERVITUDE'</summary>
        [FeatureAttribute(ATTRIBUTE_FID_SE_SERVITUDE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_SE_SERVITUDE)]
        public Int64? SeServitudeFID
        {
            get
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_FID_SE_SERVITUDE];
                return attr.IsDBNull ? (Int64?)null : attr.ValueLong;
            }
            set
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_FID_SE_SERVITUDE];
                attr.Value = value;
            }
        }
        /// <summary>Gets or sets the value of the attribute 'ID_LINETYPE'</summary>
        [FeatureAttribute(ATTRIBUTE_ID_LINETYPE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_LINETYPE)]
        public Int64? LineTypeID
        {
            get
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_ID_LINETYPE];
                return attr.IsDBNull ? (Int64?)null : attr.ValueLong;
            }
            set
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_ID_LINETYPE];
                attr.Value = value;
            }
        }
        /// <summary>Gets or sets the value of the attribute 'UFID'</summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public Int64? UFID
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
        /// Instantiates a new LandCHAPI.SeLineElement
        /// </summary>
        /// <param name="feature">The <see cref="Feature"/> representing this <see cref="SeLineElement"/></param>
        public SeLineElement(Feature feature)
       : base(feature)
        {
        }
        #endregion

        #region methods
        /// <summary>Gets the related LandCHAPI.SeServitude</summary>
        [ParentRelation("LM_SE_SERVITUDE", "FID", "FID_SE_SERVITUDE")]
        public SeServitude GetSeServitude()
        {
            if (!SeServitudeFID.HasValue)
            {
                return null;
            }

            return FeatureItem.Get<SeServitude>(Connection, "LM_SE_SERVITUDE", SeServitudeFID.Value);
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
        /// Creates a new LandCHAPI.SeLineElement
        /// </summary>
        /// <param name="connection">The TBConnection needed to create the LandCHAPI.SeLineElement</param>
        /// <returns>The created instance of LandCHAPI.SeLineElement</returns>
        public static SeLineElement CreateNew(TBConnection connection)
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
            return new SeLineElement(feature);
        }

        /// <summary>
        /// Gets the LandCHAPI.SeLineElement with the given fid
        /// </summary>
        /// <param name="connection">The TBConnection to use to create the LandCHAPI.SeLineElement.</param>
        /// <param name="fid">The fid of the item to open.</param>
        /// <returns>The specified instance of LandCHAPI.SeLineElement or null if no LandCHAPI.SeLineElement could be found with the specified fid.</returns>
        public static SeLineElement Get(TBConnection connection, long fid)
        {
            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = featureClass.GetFeature(fid);

            if (feature == null)
            {
                return null;
            }

            return new SeLineElement(feature);
        }

        /// <summary>
        /// Retrieves multiple LandCHAPI.SeLineElement instances using an optimized lookup.
        /// </summary>
        /// <param name="connection">The TBConnection to use to retrieve the LandCHAPI.SeLineElement instances.</param>
        /// <param name="fids">The fid of the items to retrieve.</param>
        /// <returns>The collection of found LandCHAPI.SeLineElement. If no items were found, the collection is empty.</returns>
        public static FeatureItemCollection<SeLineElement> Get(TBConnection connection, long[] fids)
        {
            return FeatureItem.Get<SeLineElement, FeatureItemCollection<SeLineElement>>(connection, FEATURE_CLASS_NAME, fids);
        }
        #endregion
        #endregion
    }
}
