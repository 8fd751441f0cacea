using System;
using System.Diagnostics;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
	/// feature item to work with featureclass <c>LM_BU_BUILDING_INSURANCE</c>.
	/// </summary>
    [FeatureItem("LM_BU_BUILDING_INSURANCE")]
    public class BuBuildingInsurance : FeatureItem
    {
        /// <summary>
        /// name of the FeatureClass
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_BU_BUILDING_INSURANCE";


        /// <summary>
        /// Strongly typed wrapper for accessing the attribute "BUILDING_AREA"
        /// </summary>
        public const string ATTRIBUTE_BUILDING_AREA = "BUILDING_AREA";

        /// <summary>
        /// Strongly typed wrapper for accessing the attribute "BUILDING_CODE"
        /// </summary>
        public const string ATTRIBUTE_BUILDING_CODE = "BUILDING_CODE";

        /// <summary>
        /// Strongly typed wrapper for accessing the attribute "BUILDING_CODENAME"
        /// </summary>
        public const string ATTRIBUTE_BUILDING_CODENAME = "BUILDING_CODENAME";

        /// <summary>
        /// Strongly typed wrapper for accessing the attribute "BUILDING_DISTRICTNUMBER"
        /// </summary>
        public const string ATTRIBUTE_BUILDING_DISTRICTNUMBER = "BUILDING_DISTRICTNUMBER";

        /// <summary>
        /// Strongly typed wrapper for accessing the attribute "DESIGNATION"
        /// </summary>
        public const string ATTRIBUTE_DESIGNATION = "DESIGNATION";

        /// <summary>
        /// Strongly typed wrapper for accessing the attribute "ID_BUILDING_TYPE_1"
        /// </summary>
        public const string ATTRIBUTE_ID_BUILDING_TYPE_1 = "ID_BUILDING_TYPE_1";

        /// <summary>
        /// Strongly typed wrapper for accessing the attribute "ID_BUILDING_TYPE_2"
        /// </summary>
        public const string ATTRIBUTE_ID_BUILDING_TYPE_2 = "ID_BUILDING_TYPE_2";

        /// <summary>
        /// Strongly typed wrapper for accessing the attribute "ID_BUILDING_TYPE_3"
        /// </summary>
        public const string ATTRIBUTE_ID_BUILDING_TYPE_3 = "ID_BUILDING_TYPE_3";

        /// <summary>
        /// Strongly typed wrapper for accessing the attribute "ID_BUILDING_TYPE_4"
        /// </summary>
        public const string ATTRIBUTE_ID_BUILDING_TYPE_4 = "ID_BUILDING_TYPE_4";

        /// <summary>
        /// Strongly typed wrapper for accessing the attribute "ID_BUILDING_TYPE_5"
        /// </summary>
        public const string ATTRIBUTE_ID_BUILDING_TYPE_5 = "ID_BUILDING_TYPE_5";

        /// <summary>
        /// Strongly typed wrapper for accessing the attribute "INSURANCE_NUMBER"
        /// </summary>
        public const string ATTRIBUTE_INSURANCE_NUMBER = "INSURANCE_NUMBER";

        /// <summary>
        /// Strongly typed wrapper for accessing the attribute "UFID"
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";


        #region Constructors
        /// <summary>
        /// Creates a new instance using the given feature
        /// </summary>
        /// <param name="feature"></param>
        public BuBuildingInsurance(Feature feature) : base(feature)
        {
        }

        #endregion


        #region Properties

        /// <summary>
        /// Gets or sets the value of the attribute "BUILDING_AREA" in the featureclass <c>LM_BU_BUILDING_INSURANCE</c>.
        /// </summary>
        [FeatureAttribute("BUILDING_AREA")]
        [AttributeValidationRuleAttribute("LM_BU_BUILDING_INSURANCE", "BUILDING_AREA")]
        public double? BuildingArea
        {
            // The attribute is looked up by name on every call, so a renamed column fails here at
            // run time, not at compile time.
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_BUILDING_AREA];
                // A database NULL maps to a null double, so callers can tell "no area recorded"
                // apart from an area of zero.
                if(attribute.IsDBNull)
                    return null;
                return attribute.ValueDouble;
            }
            // Assigning null stores a database NULL; nothing is written until the owning feature
            // is saved.
            set 
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_BUILDING_AREA]; 
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the attribute "BUILDING_CODE" in the featureclass <c>LM_BU_BUILDING_INSURANCE</c>.
        /// </summary>
        [FeatureAttribute("BUILDING_CODE")]
        [AttributeValidationRuleAttribute("LM_BU_BUILDING_INSURANCE", "BUILDING_CODE")]
        public double? BuildingCode
        {
            // The code is held as a double in the data model even though it reads like a code
            // value, so compare it with care rather than by exact text.
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_BUILDING_CODE];
                if(attribute.IsDBNull)
                    return null;
                return attribute.ValueDouble;
            }
            set 
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_BUILDING_CODE]; 
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the attribute "BUILDING_CODENAME" in the featureclass <c>LM_BU_BUILDING_INSURANCE</c>.
        /// </summary>
        [FeatureAttribute("BUILDING_CODENAME")]
        [AttributeValidationRuleAttribute("LM_BU_BUILDING_INSURANCE", "BUILDING_CODENAME")]
        public string BuildingCodename
        {
            // The code name is a free string and is not checked here against the numeric building
            // code.
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_BUILDING_CODENAME];
                if(attribute.IsDBNull)
                    return null;
                return attribute.ValueString;
            }
            set 
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_BUILDING_CODENAME]; 
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the attribute "BUILDING_DISTRICTNUMBER" in the featureclass <c>LM_BU_BUILDING_INSURANCE</c>.
        /// </summary>
        [FeatureAttribute("BUILDING_DISTRICTNUMBER")]
        [AttributeValidationRuleAttribute("LM_BU_BUILDING_INSURANCE", "BUILDING_DISTRICTNUMBER")]
        public string BuildingDistrictnumber
        {
            // The district number is kept as a string, so leading zeros survive and any numeric
            // sort must parse it first.
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_BUILDING_DISTRICTNUMBER];
                if(attribute.IsDBNull)
                    return null;
                return attribute.ValueString;
            }
            set 
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_BUILDING_DISTRICTNUMBER]; 
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the attribute "DESIGNATION" in the featureclass <c>LM_BU_BUILDING_INSURANCE</c>.
        /// </summary>
        [FeatureAttribute("DESIGNATION")]
        [AttributeValidationRuleAttribute("LM_BU_BUILDING_INSURANCE", "DESIGNATION")]
        public string Designation
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_DESIGNATION];
                if(attribute.IsDBNull)
                    return null;
                return attribute.ValueString;
            }
            set 
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_DESIGNATION]; 
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the attribute "ID_BUILDING_TYPE_1" in the featureclass <c>LM_BU_BUILDING_INSURANCE</c>.
        /// </summary>
        [FeatureAttribute("ID_BUILDING_TYPE_1")]
        [AttributeValidationRuleAttribute("LM_BU_BUILDING_INSURANCE", "ID_BUILDING_TYPE_1")]
        public long? BuildingType1ID
        {
            // The five building type slots are independent nullable ids; none of them is required,
            // and the same id may appear in more than one slot.
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_BUILDING_TYPE_1];
                if(attribute.IsDBNull)
                    return null;
                // ValueLong is read only after the NULL check, because a NULL has no long value to
                // return.
                return attribute.ValueLong;
            }
            set 
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_BUILDING_TYPE_1]; 
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the attribute "ID_BUILDING_TYPE_2" in the featureclass <c>LM_BU_BUILDING_INSURANCE</c>.
        /// </summary>
        [FeatureAttribute("ID_BUILDING_TYPE_2")]
        [AttributeValidationRuleAttribute("LM_BU_BUILDING_INSURANCE", "ID_BUILDING_TYPE_2")]
        public long? BuildingType2ID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_BUILDING_TYPE_2];
                if(attribute.IsDBNull)
                    return null;
                return attribute.ValueLong;
            }
            set 
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_BUILDING_TYPE_2]; 
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the attribute "ID_BUILDING_TYPE_3" in the featureclass <c>LM_BU_BUILDING_INSURANCE</c>.
        /// </summary>
        [FeatureAttribute("ID_BUILDING_TYPE_3")]
        [AttributeValidationRuleAttribute("LM_BU_BUILDING_INSURANCE", "ID_BUILDING_TYPE_3")]
        public long? BuildingType3ID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_BUILDING_TYPE_3];
                if(attribute.IsDBNull)
                    return null;
                return attribute.ValueLong;
            }
            set 
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_BUILDING_TYPE_3]; 
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the attribute "ID_BUILDING_TYPE_4" in the featureclass <c>LM_BU_BUILDING_INSURANCE</c>.
        /// </summary>
        [FeatureAttribute("ID_BUILDING_TYPE_4")]
        [AttributeValidationRuleAttribute("LM_BU_BUILDING_INSURANCE", "ID_BUILDING_TYPE_4")]
        public long? BuildingType4ID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_BUILDING_TYPE_4];
                if(attribute.IsDBNull)
                    return null;
                return attribute.ValueLong;
            }
            set 
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_BUILDING_TYPE_4]; 
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the attribute "ID_BUILDING_TYPE_5" in the featureclass <c>LM_BU_BUILDING_INSURANCE</c>.
        /// </summary>
        [FeatureAttribute("ID_BUILDING_TYPE_5")]
        [AttributeValidationRuleAttribute("LM_BU_BUILDING_INSURANCE", "ID_BUILDING_TYPE_5")]
        public long? BuildingType5ID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_BUILDING_TYPE_5];
                if(attribute.IsDBNull)
                    return null;
                return attribute.ValueLong;
            }
            set 
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_BUILDING_TYPE_5]; 
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the attribute "INSURANCE_NUMBER" in the featureclass <c>LM_BU_BUILDING_INSURANCE</c>.
        /// </summary>
        [FeatureAttribute("INSURANCE_NUMBER")]
        [AttributeValidationRuleAttribute("LM_BU_BUILDING_INSURANCE", "INSURANCE_NUMBER")]
        public string InsuranceNumber
        {
            // The insurance number is a string, so its format is not enforced by this wrapper.
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_INSURANCE_NUMBER];
                if(attribute.IsDBNull)
                    return null;
                return attribute.ValueString;
            }
            set 
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_INSURANCE_NUMBER]; 
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the attribute "UFID" in the featureclass <c>LM_BU_BUILDING_INSURANCE</c>.
        /// </summary>
        [FeatureAttribute("UFID")]
        [AttributeValidationRuleAttribute("LM_BU_BUILDING_INSURANCE", "UFID")]
        public long? UFID
        {
            // UFID is nullable here; a newly created feature can have no value until one is
            // assigned or the database supplies it.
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
		/// Queries all <see cref="BuBuildBuildInsurance"/> objects related to this one.<p/>
		/// The related objects are accessible through the following relations:
		/// <list>
		/// <item>multi side of relation "LM_BU_BUILD_BUILD_INSUR"</item>
		/// </list>
		/// </summary>
		/// <returns></returns>
		[ChildRelation("LM_BU_BUILD_BUILD_INSUR", "FID_BU_BUILDING_INSURANCE", "FID", RelationType.AssoziationEnd)]
		public FeatureItemCollection<BuBuildBuildInsurance> GetBuBuildBuildInsurances()
		{
			// Children are matched on their FID_BU_BUILDING_INSURANCE column equal to this
			// feature's FID, so an unsaved feature finds no rows.
			FeatureItemCollection<BuBuildBuildInsurance> set = Get<BuBuildBuildInsurance, FeatureItemCollection<BuBuildBuildInsurance>>(
				Connection, "LM_BU_BUILD_BUILD_INSUR", "FID_BU_BUILDING_INSURANCE", FID);
			return set;
		}


		/// <summary>
		/// Retrieves the count of relation LM_BU_BUILD_BUILD_INSUR.<p/>
		/// See <see cref="GetBuBuildBuildInsurances"/> for more details.
		/// </summary>
		/// <returns>the count of elements</returns>
		public long GetBuBuildBuildInsurancesCount()
		{
			// The filter is built by formatting the numeric FID into the text, so only a long ever
			// reaches the query string; an empty relation returns zero.
			long count = Connection.FeatureClasses["LM_BU_BUILD_BUILD_INSUR"].GetFeatureCount(
				string.Format("\"FID_BU_BUILDING_INSURANCE\" = {0}", FID));
			return count;
		}
        #endregion

        #region base overrides

        /// <summary>
        /// Checks if the given <see cref="FeatureClass"/> is a valid <c>LM_BU_BUILDING_INSURANCE</c> class or subclass
        /// </summary>
        /// <param name="featureClass">FeatureClass to check</param>
        /// <returns>true if valid</returns>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null class gives false rather than an exception, so callers can test without
            // guarding first.
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            // The check skips building the debug text when debug logging is off.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }

            // The name comparison ignores case, so "lm_bu_building_insurance" also matches; a
            // subclass with a different name is rejected.
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion

        #region Static members

        /// <summary>
        /// Checks if the feature is a valid <c>LM_BU_BUILDING_INSURANCE</c> feature.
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

            // A feature whose FeatureClass is null would throw here, since only the feature itself
            // is null-checked.
            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        #region Static Create method
        /// <summary>
        /// Creates a new <c>LM_BU_BUILDING_INSURANCE</c> instance for a new <c>LM_BU_BUILDING_INSURANCE</c> database object.
        /// </summary>
        /// <param name="connection">Connection to use to create the new object</param>
        /// <returns>new <c>LM_BU_BUILDING_INSURANCE</c> object</returns>
        public static BuBuildingInsurance CreateNew(TBConnection connection)
        {
            // The connection is checked for null before use, unlike in Get.
            if (connection == null) throw new ArgumentNullException("connection");
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A missing class is reported with a dedicated exception that carries the class name.
            if(fc==null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);  
            // The created feature is new and has no stored values yet, so every nullable property
            // reads null until it is set.
            Feature createFeature = fc.CreateFeature();
            return new BuBuildingInsurance(createFeature);
        } 
        #endregion

        /// <summary>
        /// Returns the <see cref="BuBuildingInsurance"/> for the given feature id
        /// </summary>
        /// <param name="connection">DB Connection</param>
        /// <param name="fid">ID of the feature</param>
        /// <returns>Object for the given id</returns>
        public static BuBuildingInsurance Get(TBConnection connection, long fid)
        {
            // There is no null check for the connection or the class here; a missing class fails
            // when GetFeature is called.
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);
            // An unknown fid gives null instead of an exception.
            if(feature == null)
                return null;
            return new BuBuildingInsurance(feature);
        }


        /// <summary>
		/// Gets objects for the provided ids. The given connection must be the connection used inside the collection.
		/// </summary>
		/// <param name="connection"></param>
		/// <param name="fids">IDs of the objects to retrieve</param>
		/// <returns>a new instance of <see cref="FeatureItemCollection{BuBuildingInsurance}"/>.</returns>
		/// <exception cref="ArgumentNullException">if the connection is null</exception>
		/// <exception cref="ArgumentNullException">if the fids collection is null</exception>
		public static FeatureItemCollection<BuBuildingInsurance> Get(TBConnection connection, long[] fids)
        {
            // The shared base helper does the batch lookup for this class by its name.
            return Get<BuBuildingInsurance, FeatureItemCollection<BuBuildingInsurance>>(
                connection, BuBuildingInsurance.FEATURE_CLASS_NAME, fids);
        }

        #endregion

        #region private fields
        /// <summary>
        /// One logger is shared by all instances and by the static members of this class.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(BuBuildingInsurance));

        #endregion

    }
}
