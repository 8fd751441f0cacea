namespace BELDERIX.IM.CH.LandCH.API
{
    using System;
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;
    using log4net;
    using Attribute = Autodesk.Map.IM.Data.Attribute;

    #region auto generated code. DO NOT EDIT THIS REGION!!
    /// <summary>Represents one entry of PLT_PLOT_TEXT table</summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class PltPlotText : FeatureItem
    {
        #region constants
        private static readonly ILog Log = LogManager.GetLogger(typeof(PltPlotText));
        /// <summary>
        /// The feature class name of this feature item class.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "PLT_PLOT_TEXT";
        /// <summary>
        /// The attribute name for Description.
        /// </summary>
        public const string ATTRIBUTE_DESCRIPTION = "DESCRIPTION";
        /// <summary>
        /// The attribute name for PltPlotFID.
        /// </summary>
        public const string ATTRIBUTE_FID_PLT_PLOT = "FID_PLT_PLOT";
        /// <summary>
        /// The attribute name for TypeID.
        /// </summary>
        public const string ATTRIBUTE_ID_TYPE = "ID_TYPE";
        /// <summary>
        /// The attribute name for UFID.
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";
        #endregion

        #region properties
        /// <summary>Gets or sets the value of the attribute 'DESCRIPTION'</summary>
        [FeatureAttribute(ATTRIBUTE_DESCRIPTION)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DESCRIPTION)]
        public string Description
        {
            get
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_DESCRIPTION];
                return attr.IsDBNull ? null : attr.ValueString;
            }
            set
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_DESCRIPTION];
                attr.Value = value;
            }
        }
        /// <summary>Gets or sets the value of the attribute 'FID_PLT_PLOT'</summary>
        [FeatureAttribute(ATTRIBUTE_FID_PLT_PLOT)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_PLT_PLOT)]
        public Int64? PltPlotFID
        {
            get
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_FID_PLT_PLOT];
                return attr.IsDBNull ? (Int64?)null : attr.ValueLong;
            }
            set
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_FID_PLT_PLOT];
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
        /// Instantiates a new LandCHAPI.PltPlotText
        /// </summary>
        /// <param name="feature">The <see cref="Feature"/> representing this <see cref="PltPlotText"/></param>
        public PltPlotText(Feature feature)
       : base(feature)
        {
        }
        #endregion

        #region methods
        /// <summary>Gets all LandCHAPI.PltPlotTextLabel with relation 'PLT_PLOT_TEXT_TBL'</summary>
        [ChildRelation("PLT_PLOT_TEXT_TBL", "FID_PARENT", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<PltPlotTextLabel> GetPltPlotTextLabels()
        {
            FeatureItemCollection<PltPlotTextLabel> result = FeatureItem.Get<PltPlotTextLabel, FeatureItemCollection<PltPlotTextLabel>>(Connection, "PLT_PLOT_TEXT_TBL", "FID_PARENT", FID);
            return result;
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
        /// Creates a new LandCHAPI.PltPlotText
        /// </summary>
        /// <param name="connection">The TBConnection needed to create the LandCHAPI.PltPlotText</param>
        /// <returns>The created instance of LandCHAPI.PltPlotText</returns>
        public static PltPlotText CreateNew(TBConnection connection)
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
            return new PltPlotText(feature);
        }

        /// <summary>
        /// Gets the LandCHAPI.PltPlotText with the given fid
        /// </summary>
        /// <param name="connection">The TBConnection to use to create the LandCHAPI.PltPlotText.</param>
        /// <param name="fid">The fid of the item to open.</param>
        /// <returns>The specified instance of LandCHAPI.PltPlotText or null if no LandCHAPI.PltPlotText could be found with the specified fid.</returns>
        public static PltPlotText Get(TBConnection connection, long fid)
        {
            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = featureClass.GetFeature(fid);

            if (feature == null)
            {
                return null;
            }

            return new PltPlotText(feature);
        }

        /// <summary>
        /// Retrieves multiple LandCHAPI.PltPlotText instances using an optimized lookup.
        /// </summary>
        /// <param name="connection">The TBConnection to use to retrieve the LandCHAPI.PltPlotText instances.</param>
        /// <param name="fids">The fid of the items to retrieve.</param>
        /// <returns>The collection of found LandCHAPI.PltPlotText. If no items were found, the collection is empty.</returns>
        public static FeatureItemCollection<PltPlotText> Get(TBConnection connection, long[] fids)
        {
            return FeatureItem.Get<PltPlotText, FeatureItemCollection<PltPlotText>>(connection, FEATURE_CLASS_NAME, fids);
        }
        #endregion
        #endregion
    }
}
