// Name Space: BELDERIX.IM.CH.LandCH.API
namespace BELDERIX.IM.CH.LandCH.API
{
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;
    using log4net;
    using System;
    using Attribute = Autodesk.Map.IM.Data.Attribute;


    /// <summary>
    /// BU_BUILD_BUILD_INSUR class definition
    /// 
    /// 
    /// </summary>
    [FeatureItem("LM_BU_BUILD_BUILD_INSUR")]
    public class BuBuildBuildInsurance : FeatureItem
    {
        #region Attribute names and validation rules

        /// <summary>
        /// The vectorclass name at the geodatabase LM_BU_BUILD_BUILD_INSUR
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_BU_BUILD_BUILD_INSUR";

        /// <summary>
        /// The attribute name FID_BU_BUILDING
        /// </summary>
        public const string ATTRIBUTE_FID_BU_BUILDING = "FID_BU_BUILDING";

        /// <summary>
        /// The attribute name FID_BU_BUILDING_INSURANCE
        /// </summary>
        public const string ATTRIBUTE_FID_BU_BUILDING_INSURANCE = "FID_BU_BUILDING_INSURANCE";

        /// <summary>
        /// The attribute name UFID
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";

        #endregion

        #region Static fields

        /// <summary>
        /// Shared by all instances of this type, so debug output can be switched on for this class
        /// alone through the log4net configuration.
        /// </summary>
        static readonly ILog Log = LogManager.GetLogger(typeof(BuBuildBuildInsurance));

        #endregion

        #region Query Methods

        /// <summary>
        /// Gets the BuBuildBuildInsurance based on the data row 
        /// </summary>
        /// <param name="feature">The Data.Feature.</param>
        public BuBuildBuildInsurance(Feature feature)
            : base(feature)
        {
        }

        #endregion

        #region Properties

        #region FID_BU_BUILDING

        /// <summary>
        /// Gets or sets the value of FID_BU_BUILDING
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_BU_BUILDING)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_BU_BUILDING)]
        public Int64? BuBuildingFID
        {
            get
            {
			    // The indexer looks the attribute up by name, so renaming the constant without
			    // renaming the column fails here at run time, not at compile time.
			    Attribute attribute = this.Feature.Attributes[ATTRIBUTE_FID_BU_BUILDING];
				
                // A database null comes back as a C# null rather than as 0, so callers can tell
                // "no building linked" apart from a zero FID.
                if (attribute.IsDBNull)
                {
                    return null;
                }

                return attribute.ValueLong;
            }

            set
            {
			    Attribute attribute = this.Feature.Attributes[ATTRIBUTE_FID_BU_BUILDING];
                // A null value is passed straight through, so assigning null clears the link to
                // the building.
                attribute.Value = value;
            }
        }

        #endregion

        #region FID_BU_BUILDING_INSURANCE

        /// <summary>
        /// Gets or sets the value of FID_BU_BUILDING_INSURANCE
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_BU_BUILDING_INSURANCE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_BU_BUILDING_INSURANCE)]
        public Int64? BuBuildingInsuranceFID
        {
            get
            {
			    // Same rule as the building link: a missing insurance link reads as null, never as
			    // 0.
			    Attribute attribute = this.Feature.Attributes[ATTRIBUTE_FID_BU_BUILDING_INSURANCE];
				
                if (attribute.IsDBNull)
                {
                    return null;
                }

                return attribute.ValueLong;
            }

            set
            {
			    Attribute attribute = this.Feature.Attributes[ATTRIBUTE_FID_BU_BUILDING_INSURANCE];
                attribute.Value = value;
            }
        }

        #endregion

        #region UFID

        /// <summary>
        /// Gets or sets the value of UFID
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public Int64? Ufid
        {
            get
            {
			    // UFID is read and written like the two FID links, with a database null mapped to
			    // a C# null.
			    Attribute attribute = this.Feature.Attributes[ATTRIBUTE_UFID];
				
                if (attribute.IsDBNull)
                {
                    return null;
                }

                return attribute.ValueLong;
            }

            set
            {
			    Attribute attribute = this.Feature.Attributes[ATTRIBUTE_UFID];
                attribute.Value = value;
            }
        }

        #endregion

        #endregion

        #region Methods

        #region Navigate FIDs

        /// <summary>
        /// Gets the BuBuilding referenced by FID_BU_BUILDING.
        /// </summary>
        /// <returns></returns>
        [ParentRelation("LM_BU_BUILDING", "FID", ATTRIBUTE_FID_BU_BUILDING)]
        public BuBuilding GetBuBuilding()
        {
            // Without a stored building FID there is nothing to look up, so this returns null
            // instead of querying the connection.
            if (!this.BuBuildingFID.HasValue)
            {
                return null;
            }

            // The table name here must stay equal to the one in the ParentRelation attribute
            // above, or the declared relation and the actual lookup drift apart.
            return FeatureItem.Get<BuBuilding>(this.Connection, "LM_BU_BUILDING",
                                     this.BuBuildingFID.Value);
        }

        /// <summary>
        /// Gets the BuBuildingInsurance referenced by FID_BU_BUILDING_INSURANCE.
        /// </summary>
        /// <returns></returns>
        [ParentRelation("LM_BU_BUILDING_INSURANCE", "FID", ATTRIBUTE_FID_BU_BUILDING_INSURANCE)]
        public BuBuildingInsurance GetBuBuildingInsurance()
        {
            // A null insurance FID gives null before any lookup is made.
            if (!this.BuBuildingInsuranceFID.HasValue)
            {
                return null;
            }

            return FeatureItem.Get<BuBuildingInsurance>(this.Connection, "LM_BU_BUILDING_INSURANCE",
                                     this.BuBuildingInsuranceFID.Value);
        }
		#endregion

        #region Navigate Children

        /// <summary>
        /// Gets the BuBuildInsuranceLabel  elements referenced by FID_PARENT.
        /// </summary>
        [ChildRelation("LM_BU_BUILD_INSURANCE_TBL", "FID_PARENT", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<BuBuildInsuranceLabel> GetBuBuildInsuranceLabels()
        {
            // Label rows point at this record through their FID_PARENT column, not through a
            // column named after this class. No match gives the collection that Get builds for an
            // empty result.
            FeatureItemCollection<BuBuildInsuranceLabel> list = FeatureItem.Get<BuBuildInsuranceLabel, FeatureItemCollection<BuBuildInsuranceLabel>>(
                 this.Connection,
                "LM_BU_BUILD_INSURANCE_TBL",
                "FID_PARENT", 
                this.FID);

           return list;
        }
        
        #endregion
        #endregion

        #region Validation and Creation

        /// <summary>
        /// Validates if the vector class name is a LM_BU_BUILD_BUILD_INSUR.
        /// </summary>
        /// <param name="featureClass">The feature class.</param>
        /// <returns></returns>
        protected override Boolean IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null class is reported as "not valid" rather than as an exception, and is logged
            // only at debug level.
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            // The check on IsDebugEnabled keeps the format call and the Name lookup from running
            // when debug logging is off.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", 
									featureClass.Name);
            }

            // The match ignores case and uses no culture, so a table name stored in a different
            // case is still accepted.
            return String.Equals(
                FEATURE_CLASS_NAME,
                featureClass.Name,
                StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Validates if the defined feature is a LM_BU_BUILD_BUILD_INSUR.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns>True if the feature is a valid LM_BU_BUILD_BUILD_INSUR, otherwise false.</returns>
        /// <remarks>
        /// LM_BU_BUILD_BUILD_INSUR Feature with FID x does not belong to the feature class LM_BU_BUILD_BUILD_INSUR
        /// </remarks>
        public static Boolean IsValidFeature(Feature feature)
        {
            // Unlike CreateNew, a null feature returns false instead of throwing.
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}",
									feature.FID,
									feature.FeatureClass);
            }
			
		    // This dereferences feature.FeatureClass, so the feature must belong to a class. The
		    // name check is the same case-insensitive rule that IsValidFeatureClass applies.
		    return String.Equals(
                FEATURE_CLASS_NAME,
                feature.FeatureClass.Name,
                StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Creates a new instance of the BuBuildBuildInsurance type.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns>A new instance of the BuBuildBuildInsurance, otherwise null.</returns>
        public static BuBuildBuildInsurance CreateNew(TBConnection connection)
        {
            // Checking up front gives ArgumentNullException instead of a NullReferenceException on
            // the next line.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A schema without this table gives a dedicated exception here, so callers never
            // receive a wrapper around null.
            if (featureClass == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }

            // The new feature comes from the feature class. Saving it is left to the caller.
            Feature feature = featureClass.CreateFeature();
            return new BuBuildBuildInsurance(feature);
        }

        /// <summary>
        /// Gets a BuBuildBuildInsurance by the given connection and fid.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fid">The fid.</param>
        /// <returns>A BuBuildBuildInsurance, otherwise null.</returns>
        /// <remarks>
        /// LM_BU_BUILD_BUILD_INSUR Feature with FID x does not belong to the feature class LM_BU_BUILD_BUILD_INSUR
        /// </remarks>
        public static BuBuildBuildInsurance Get(TBConnection connection, long fid)
        {
            // There is no null check on the connection or the feature class here, so a missing
            // table surfaces as an exception instead of a null result.
            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = featureClass.GetFeature(fid);
            // An FID with no matching feature yields null, not an exception.
            if (feature == null)
            {
                return null;
            }

            return new BuBuildBuildInsurance(feature);
        }
		
        /// <summary>
        /// Gets BuBuildBuildInsurance features by the given connection and fids.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fids">The fids.</param>
        /// <returns>A collection of BuBuildBuildInsurances</returns>
        /// <remarks>
        /// LM_BU_BUILD_BUILD_INSUR Feature with FID x does not belong to the feature class LM_BU_BUILD_BUILD_INSUR
        /// </remarks>
        public static FeatureItemCollection<BuBuildBuildInsurance>  Get(TBConnection connection, long[] fids)
        {
            // The whole array is passed in one call. No duplicate or empty-array handling is done
            // in this method.
            return FeatureItem.Get<BuBuildBuildInsurance, FeatureItemCollection<BuBuildBuildInsurance>>(
                connection,
                FEATURE_CLASS_NAME,
                fids);
        }
        #endregion
    }
}
