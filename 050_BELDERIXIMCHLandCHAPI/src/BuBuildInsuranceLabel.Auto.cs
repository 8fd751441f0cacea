using System;
using System.Diagnostics;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
	/// feature item to work with featureclass <c>LM_BU_BUILD_INSURANCE_TBL</c>.
	/// </summary>
    [FeatureItem("LM_BU_BUILD_INSURANCE_TBL")]
    public class BuBuildInsuranceLabel : LabelFeatureItem
    {
        /// <summary>
        /// name of the FeatureClass
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_BU_BUILD_INSURANCE_TBL";


        /// <summary>
        /// Strongly typed wrapper for accessing the attribute "ID_FONTSIZE"
        /// </summary>
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";

        /// <summary>
        /// Strongly typed wrapper for accessing the attribute "ID_TEXTSTYLE"
        /// </summary>
        public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";

        /// <summary>
        /// Strongly typed wrapper for accessing the attribute "UFID"
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";


        #region Constructors
        /// <summary>
        /// Creates a new instance using the given feature
        /// </summary>
        /// <param name="feature"></param>
        public BuBuildInsuranceLabel(Feature feature) : base(feature)
        {
        }

        #endregion


        #region Properties

        /// <summary>
        /// Gets or sets the value of the attribute "ID_FONTSIZE" in the featureclass <c>LM_BU_BUILD_INSURANCE_TBL</c>.
        /// </summary>
        [FeatureAttribute("ID_FONTSIZE")]
        [AttributeValidationRuleAttribute("LM_BU_BUILD_INSURANCE_TBL", "ID_FONTSIZE")]
        public long? FontsizeID
        {
            // Font size and text style are both ids into other tables and either may be NULL.
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                if(attribute.IsDBNull)
                    return null;
                return attribute.ValueLong;
            }
            set 
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE]; 
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the attribute "ID_TEXTSTYLE" in the featureclass <c>LM_BU_BUILD_INSURANCE_TBL</c>.
        /// </summary>
        [FeatureAttribute("ID_TEXTSTYLE")]
        [AttributeValidationRuleAttribute("LM_BU_BUILD_INSURANCE_TBL", "ID_TEXTSTYLE")]
        public long? TextstyleID
        {
            // A NULL text style is returned as null, not as a default style.
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                if(attribute.IsDBNull)
                    return null;
                return attribute.ValueLong;
            }
            set 
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE]; 
                // Assigning null clears the text style id.
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the attribute "UFID" in the featureclass <c>LM_BU_BUILD_INSURANCE_TBL</c>.
        /// </summary>
        [FeatureAttribute("UFID")]
        [AttributeValidationRuleAttribute("LM_BU_BUILD_INSURANCE_TBL", "UFID")]
        public long? Ufid
        {
            get
            {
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

        #region Navigation Methods

		/// <summary>
		/// Queries all <see cref="BuBuildInsuranceLabelLine"/> objects related to this one.<p/>
		/// The related objects are accessible through the following relations:
		/// <list>
		/// <item>multi side of relation "LM_BU_BUILD_INSUR_TBL_L"</item>
		/// </list>
		/// </summary>
		/// <returns></returns>
		[ChildRelation("LM_BU_BUILD_INSUR_TBL_L", "FID", "FID", RelationType.AssoziationEnd)]
		public FeatureItemCollection<BuBuildInsuranceLabelLine> GetBuBuildInsuranceLabelLines()
		{
			// Label lines are matched on their FID_PARENT column equal to this label's FID, so an
			// unsaved label finds none.
			FeatureItemCollection<BuBuildInsuranceLabelLine> set = Get<BuBuildInsuranceLabelLine, FeatureItemCollection<BuBuildInsuranceLabelLine>>(
				Connection, "LM_BU_BUILD_INSUR_TBL_L", "FID_PARENT", FID);
			return set;
		}


		/// <summary>
		/// Retrieves the count of relation LM_BU_BUILD_INSUR_TBL_L.<p/>
		/// See <see cref="GetBuBuildInsuranceLabelLines"/> for more details.
		/// </summary>
		/// <returns>the count of elements</returns>
		public long GetBuBuildInsuranceLabelLinesCount()
		{
			// This counts rows with the same FID_PARENT filter as GetBuBuildInsuranceLabelLines
			// without loading them; it gives zero when there are none.
			long count = Connection.FeatureClasses["LM_BU_BUILD_INSUR_TBL_L"].GetFeatureCount(
				string.Format("\"FID_PARENT\" = {0}", FID));
			return count;
		}
        #endregion

        #region base overrides

        /// <summary>
        /// Checks if the given <see cref="FeatureClass"/> is a valid <c>LM_BU_BUILD_INSURANCE_TBL</c> class or subclass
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

            // The debug text is built only when debug logging is on.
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
        /// Checks if the feature is a valid <c>LM_BU_BUILD_INSURANCE_TBL</c> feature.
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

            // A feature without a FeatureClass would throw here.
            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        #region Static Create method
        /// <summary>
        /// Creates a new <c>LM_BU_BUILD_INSURANCE_TBL</c> instance for a new <c>LM_BU_BUILD_INSURANCE_TBL</c> database object.
        /// </summary>
        /// <param name="connection">Connection to use to create the new object</param>
        /// <returns>new <c>LM_BU_BUILD_INSURANCE_TBL</c> object</returns>
        public static BuBuildInsuranceLabel CreateNew(TBConnection connection)
        {
            // The connection is checked before the class lookup.
            if (connection == null) throw new ArgumentNullException("connection");
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if(fc==null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);  
            // The new label has no stored values yet, so its properties read null until they are
            // set.
            Feature createFeature = fc.CreateFeature();
            return new BuBuildInsuranceLabel(createFeature);
        } 
        #endregion

        /// <summary>
        /// Returns the <see cref="BuBuildInsuranceLabel"/> for the given feature id
        /// </summary>
        /// <param name="connection">DB Connection</param>
        /// <param name="fid">ID of the feature</param>
        /// <returns>Object for the given id</returns>
        public static BuBuildInsuranceLabel Get(TBConnection connection, long fid)
        {
            // There is no null check for the connection here, and an unknown fid returns null.
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);
            if(feature == null)
                return null;
            return new BuBuildInsuranceLabel(feature);
        }


        /// <summary>
		/// Gets objects for the provided ids. The given connection must be the connection used inside the collection.
		/// </summary>
		/// <param name="connection"></param>
		/// <param name="fids">IDs of the objects to retrieve</param>
		/// <returns>a new instance of <see cref="FeatureItemCollection{BuBuildInsuranceLabel}"/>.</returns>
		/// <exception cref="ArgumentNullException">if the connection is null</exception>
		/// <exception cref="ArgumentNullException">if the fids collection is null</exception>
		public static FeatureItemCollection<BuBuildInsuranceLabel> Get(TBConnection connection, long[] fids)
        {
            // The batch lookup is handed to the base helper under this class name.
            return Get<BuBuildInsuranceLabel, FeatureItemCollection<BuBuildInsuranceLabel>>(
                connection, BuBuildInsuranceLabel.FEATURE_CLASS_NAME, fids);
        }

        #endregion

        #region private fields
            /// <summary>
            /// One static logger serves all instances of this class.
            /// </summary>
            private static log4net.ILog Log = log4net.LogManager.GetLogger(typeof (BuBuildInsuranceLabel));
        #endregion
    }
}
