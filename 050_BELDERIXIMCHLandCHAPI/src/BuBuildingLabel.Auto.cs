using System;
using System.Diagnostics;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
	/// feature item to work with featureclass <c>LM_BU_BUILDING_TBL</c>.
	/// </summary>
    [FeatureItem("LM_BU_BUILDING_TBL")]
    public class BuBuildingLabel : LabelFeatureItem
    {
        /// <summary>
        /// name of the FeatureClass
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_BU_BUILDING_TBL";


        /// <summary>
        /// Strongly typed wrapper for accessing the attribute "ID_FONTSIZE"
        /// </summary>
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";

        /// <summary>
        /// Strongly typed wrapper for accessing the attribute "UFID"
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";


        #region Constructors
        /// <summary>
        /// Creates a new instance using the given feature
        /// </summary>
        /// <param name="feature"></param>
        public BuBuildingLabel(Feature feature) : base(feature)
        {
        }

        #endregion


        #region Properties

        /// <summary>
        /// Gets or sets the value of the attribute "ID_FONTSIZE" in the featureclass <c>LM_BU_BUILDING_TBL</c>.
        /// </summary>
        [FeatureAttribute("ID_FONTSIZE")]
        [AttributeValidationRuleAttribute("LM_BU_BUILDING_TBL", "ID_FONTSIZE")]
        public long? FontsizeID
        {
            // The font size is stored as an id into another table, not as a point size.
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                // A database NULL is returned as null instead of a default size.
                if(attribute.IsDBNull)
                    return null;
                return attribute.ValueLong;
            }
            set 
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE]; 
                // Assigning null clears the font size id.
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the attribute "UFID" in the featureclass <c>LM_BU_BUILDING_TBL</c>.
        /// </summary>
        [FeatureAttribute("UFID")]
        [AttributeValidationRuleAttribute("LM_BU_BUILDING_TBL", "UFID")]
        public long? Ufid
        {
            get
            {
                // UFID is looked up by its attribute name on every read.
                Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
                if(attribute.IsDBNull)
                    return null;
                return attribute.ValueLong;
            }
            set 
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID]; 
                attribute.Value = value;
            }
        }

        #endregion

        #region base overrides

        /// <summary>
        /// Checks if the given <see cref="FeatureClass"/> is a valid <c>LM_BU_BUILDING_TBL</c> class or subclass
        /// </summary>
        /// <param name="featureClass">FeatureClass to check</param>
        /// <returns>true if valid</returns>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null class gives false rather than an exception.
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }

            // The match ignores case and accepts only this exact class name.
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion

        #region Static members

        /// <summary>
        /// Checks if the feature is a valid <c>LM_BU_BUILDING_TBL</c> feature.
        /// </summary>
        /// <param name="feature">Feature to check</param>
        /// <returns>true if valid</returns>
        public static bool IsValidFeature(Feature feature)
        {
            // A null feature gives false rather than an exception.
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }

            // This throws if the feature has no FeatureClass.
            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        #region Static Create method
        /// <summary>
        /// Creates a new <c>LM_BU_BUILDING_TBL</c> instance for a new <c>LM_BU_BUILDING_TBL</c> database object.
        /// </summary>
        /// <param name="connection">Connection to use to create the new object</param>
        /// <returns>new <c>LM_BU_BUILDING_TBL</c> object</returns>
        public static BuBuildingLabel CreateNew(TBConnection connection)
        {
            // Only the connection is null-checked; a missing class gets its own exception.
            if (connection == null) throw new ArgumentNullException("connection");
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if(fc==null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);  
            // The label feature is created empty, and its properties read null until they are set.
            Feature createFeature = fc.CreateFeature();
            return new BuBuildingLabel(createFeature);
        } 
        #endregion

        /// <summary>
        /// Returns the <see cref="BuBuildingLabel"/> for the given feature id
        /// </summary>
        /// <param name="connection">DB Connection</param>
        /// <param name="fid">ID of the feature</param>
        /// <returns>Object for the given id</returns>
        public static BuBuildingLabel Get(TBConnection connection, long fid)
        {
            // The connection is not null-checked here, and an unknown fid returns null.
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);
            if(feature == null)
                return null;
            return new BuBuildingLabel(feature);
        }


        /// <summary>
		/// Gets objects for the provided ids. The given connection must be the connection used inside the collection.
		/// </summary>
		/// <param name="connection"></param>
		/// <param name="fids">IDs of the objects to retrieve</param>
		/// <returns>a new instance of <see cref="FeatureItemCollection{BuBuildingLabel}"/>.</returns>
		/// <exception cref="ArgumentNullException">if the connection is null</exception>
		/// <exception cref="ArgumentNullException">if the fids collection is null</exception>
		public static FeatureItemCollection<BuBuildingLabel> Get(TBConnection connection, long[] fids)
        {
            // The batch lookup is handed to the base helper under this class name.
            return Get<BuBuildingLabel, FeatureItemCollection<BuBuildingLabel>>(
                connection, BuBuildingLabel.FEATURE_CLASS_NAME, fids);
        }

        #endregion

        #region private fields
            /// <summary>
            /// One static logger serves all instances; it is used only for the debug traces of the
            /// validity checks.
            /// </summary>
            private static log4net.ILog Log = log4net.LogManager.GetLogger(typeof (BuBuildingLabel));
        #endregion
    }
}
