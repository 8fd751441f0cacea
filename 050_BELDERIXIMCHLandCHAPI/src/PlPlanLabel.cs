namespace BELDERIX.IM.CH.LandCH.API
{
    using System;
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;
    using log4net;
    using Attribute = Autodesk.Map.IM.Data.Attribute;

    #region auto generated code. DO NOT EDIT THIS REGION!!
    /// <summary>Represents one entry of LM_PL_PLAN_TBL table</summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class PlPlanLabel : LabelFeatureItem
    {
        #region constants
        private static ILog Log = LogManager.GetLogger(typeof(PlPlanLabel));
        /// <summary>
        /// The feature class name of this feature item class.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_PL_PLAN_TBL";
        /// <summary>
        /// The attribute name for FontsizeID.
        /// </summary>
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
        /// <summary>
        /// The attribute name for TextstyleID.
        /// </summary>
        public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
        /// <summary>
        /// The attribute name for Ufid.
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";
        #endregion

        #region properties
        /// <summary>Gets or sets the value of the attribute 'ID_FONTSIZE'</summary>
        [FeatureAttribute(ATTRIBUTE_ID_FONTSIZE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_FONTSIZE)]
        public Int64? FontsizeID
        {
            get
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                return attr.IsDBNull ? (Int64?)null : attr.ValueLong;
            }
            set
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                attr.Value = value;
            }
        }
        /// <summary>Gets or sets the value of the attribute 'ID_TEXTSTYLE'</summary>
        [FeatureAttribute(ATTRIBUTE_ID_TEXTSTYLE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_TEXTSTYLE)]
        public Int64? TextstyleID
        {
            get
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                return attr.IsDBNull ? (Int64?)null : attr.ValueLong;
            }
            set
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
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
        /// Instantiates a new LandCHAPI.PlPlanLabel
        /// </summary>
        /// <param name="feature">The <see cref="Feature"/> representing this <see cref="PlPlanLabel"/></param>
        public PlPlanLabel(Feature feature)
       : base(feature)
        {
        }
        #endregion

        #region methods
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
        /// Creates a new LandCHAPI.PlPlanLabel
        /// </summary>
        /// <param name="connection">The TBConnection needed to create the LandCHAPI.PlPlanLabel</param>
        /// <returns>The created instance of LandCHAPI.PlPlanLabel</returns>
        public static PlPlanLabel CreateNew(TBConnection connection)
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
            return new PlPlanLabel(feature);
        }

        /// <summary>
        /// Gets the LandCHAPI.PlPlanLabel with the given fid
        /// </summary>
        /// <param name="connection">The TBConnection to use to create the LandCHAPI.PlPlanLabel.</param>
        /// <param name="fid">The fid of the item to open.</param>
        /// <returns>The specified instance of LandCHAPI.PlPlanLabel or null if no LandCHAPI.PlPlanLabel could be found with the specified fid.</returns>
        public static PlPlanLabel Get(TBConnection connection, long fid)
        {
            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = featureClass.GetFeature(fid);

            if (feature == null)
            {
                return null;
            }

            return new PlPlanLabel(feature);
        }

        /// <summary>
        /// Retrieves multiple LandCHAPI.PlPlanLabel instances using an optimized lookup.
        /// </summary>
        /// <param name="connection">The TBConnection to use to retrieve the LandCHAPI.PlPlanLabel instances.</param>
        /// <param name="fids">The fid of the items to retrieve.</param>
        /// <returns>The collection of found LandCHAPI.PlPlanLabel. If no items were found, the collection is empty.</returns>
        public static FeatureItemCollection<PlPlanLabel> Get(TBConnection connection, long[] fids)
        {
            return FeatureItem.Get<PlPlanLabel, FeatureItemCollection<PlPlanLabel>>(connection, FEATURE_CLASS_NAME, fids);
        }
        #endregion
        #endregion
    }
}
