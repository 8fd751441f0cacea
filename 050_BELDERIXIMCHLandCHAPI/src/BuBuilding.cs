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
    /// BU_BUILDING class definition
    /// 
    /// Gebäude
    /// 
    /// Enthält alle Gebäude
    /// </summary>
    [FeatureItem("LM_BU_BUILDING")]
    public class BuBuilding : PointFeatureItem
    {
        #region Attribute names and validation rules

        /// <summary>
        /// The vectorclass name at the geodatabase LM_BU_BUILDING
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_BU_BUILDING";

        /// <summary>
        /// The attribute name BUILDING_NUMBER
        /// </summary>
        public const string ATTRIBUTE_BUILDING_NUMBER = "BUILDING_NUMBER";

        /// <summary>
        /// The attribute name FID_AD_MUNICIPALITY
        /// </summary>
        public const string ATTRIBUTE_FID_AD_MUNICIPALITY = "FID_AD_MUNICIPALITY";

        /// <summary>
        /// The attribute name FID_IDENTND
        /// </summary>
        public const string ATTRIBUTE_FID_IDENTND = "FID_IDENTND";

        /// <summary>
        /// The attribute name FID_OW_PROPERTY
        /// </summary>
        public const string ATTRIBUTE_FID_OW_PROPERTY = "FID_OW_PROPERTY";

        /// <summary>
        /// The attribute name ID_STATE
        /// </summary>
        public const string ATTRIBUTE_ID_STATE = "ID_STATE";

        /// <summary>
        /// The attribute name REGBL_EGID
        /// </summary>
        public const string ATTRIBUTE_REGBL_EGID = "REGBL_EGID";

        /// <summary>
        /// The attribute name UFID
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";

        #endregion

        #region Static fields

        /// <summary>
        /// One logger is held per class, so BuBuilding debug output can be set apart from its
        /// sibling types.
        /// </summary>
        static readonly ILog Log = LogManager.GetLogger(typeof(BuBuilding));

        #endregion

        #region Query Methods

        /// <summary>
        /// Gets the BuBuilding based on the data row 
        /// </summary>
        /// <param name="feature">The Data.Feature.</param>
        public BuBuilding(Feature feature)
            : base(feature)
        {
        }

        #endregion

        #region Properties

        #region Building number

        /// <summary>
        /// Gets or sets the value of BUILDING_NUMBER
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_BUILDING_NUMBER)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_BUILDING_NUMBER)]
        public Double? BuildingNumber
        {
            get
            {
			    // The building number is stored as a floating-point column and is exposed as
			    // Double?, not as an integer type.
			    Attribute attribute = this.Feature.Attributes[ATTRIBUTE_BUILDING_NUMBER];
				
                // A database null maps to a C# null, so an unset number never reads as 0.0.
                if (attribute.IsDBNull)
                {
                    return null;
                }

                return attribute.ValueDouble;
            }

            set
            {
			    Attribute attribute = this.Feature.Attributes[ATTRIBUTE_BUILDING_NUMBER];
                // A null here clears the column. A value is written as given, with no rounding.
                attribute.Value = value;
            }
        }

        #endregion

        #region FID_AD_MUNICIPALITY

        /// <summary>
        /// Gets or sets the value of FID_AD_MUNICIPALITY
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_AD_MUNICIPALITY)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_AD_MUNICIPALITY)]
        public Int64? AdMunicipalityFID
        {
            get
            {
			    // The municipality link follows the same pattern: a database null reads as null
			    // and is never 0.
			    Attribute attribute = this.Feature.Attributes[ATTRIBUTE_FID_AD_MUNICIPALITY];
				
                if (attribute.IsDBNull)
                {
                    return null;
                }

                return attribute.ValueLong;
            }

            set
            {
			    Attribute attribute = this.Feature.Attributes[ATTRIBUTE_FID_AD_MUNICIPALITY];
                attribute.Value = value;
            }
        }

        #endregion

        #region FID_IDENTND

        /// <summary>
        /// Gets or sets the value of FID_IDENTND
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_IDENTND)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_IDENTND)]
        public Int64? IdentndFID
        {
            get
            {
			    // This FID is the one GetNdNumberDomain resolves against LM_ND_NUMBER_DOMAIN.
			    Attribute attribute = this.Feature.Attributes[ATTRIBUTE_FID_IDENTND];
				
                if (attribute.IsDBNull)
                {
                    return null;
                }

                return attribute.ValueLong;
            }

            set
            {
			    Attribute attribute = this.Feature.Attributes[ATTRIBUTE_FID_IDENTND];
                attribute.Value = value;
            }
        }

        #endregion

        #region FID_OW_PROPERTY

        /// <summary>
        /// Gets or sets the value of FID_OW_PROPERTY
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_OW_PROPERTY)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_OW_PROPERTY)]
        public Int64? OwPropertyFID
        {
            get
            {
			    // This FID is the one GetOwProperty resolves against LM_OW_PROPERTY.
			    Attribute attribute = this.Feature.Attributes[ATTRIBUTE_FID_OW_PROPERTY];
				
                if (attribute.IsDBNull)
                {
                    return null;
                }

                return attribute.ValueLong;
            }

            set
            {
			    Attribute attribute = this.Feature.Attributes[ATTRIBUTE_FID_OW_PROPERTY];
                attribute.Value = value;
            }
        }

        #endregion

        #region Id Status

        /// <summary>
        /// Gets or sets the value of ID_STATE
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_STATE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_STATE)]
        public Int64? StateID
        {
            get
            {
			    // A missing state reads as null. No check against a list of allowed values is made
			    // in this class.
			    Attribute attribute = this.Feature.Attributes[ATTRIBUTE_ID_STATE];
				
                if (attribute.IsDBNull)
                {
                    return null;
                }

                return attribute.ValueLong;
            }

            set
            {
			    Attribute attribute = this.Feature.Attributes[ATTRIBUTE_ID_STATE];
                attribute.Value = value;
            }
        }

        #endregion

        #region REGBL_EGID

        /// <summary>
        /// Gets or sets the value of REGBL_EGID
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_REGBL_EGID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_REGBL_EGID)]
        public Int64? RegblEgid
        {
            get
            {
			    // The register id is held as Int64?, and a database null stays null.
			    Attribute attribute = this.Feature.Attributes[ATTRIBUTE_REGBL_EGID];
				
                if (attribute.IsDBNull)
                {
                    return null;
                }

                return attribute.ValueLong;
            }

            set
            {
			    Attribute attribute = this.Feature.Attributes[ATTRIBUTE_REGBL_EGID];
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

        #region Navigate Children

 		/// <summary>
        /// Gets the BuBuildBuildInsurance  elements referenced by FID.
        /// </summary>
	    [ChildRelation("LM_BU_BUILD_BUILD_INSUR", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<BuBuildBuildInsurance> GetBuBuildBuildInsurances()
        {
            // Child lookups match on the children's FID_BU_BUILDING column, even though the
            // ChildRelation attribute names "FID" as the child key. Changing one of them without
            // the other changes which rows are returned.
            FeatureItemCollection<BuBuildBuildInsurance> list = FeatureItem.Get<BuBuildBuildInsurance, FeatureItemCollection<BuBuildBuildInsurance>>(
                 this.Connection,
                "LM_BU_BUILD_BUILD_INSUR",
                "FID_BU_BUILDING", 
                this.FID);

           return list;
        }
        /// <summary>
        /// Gets the count of the child elements BuBuildBuildInsurance referenced by FID.
        /// </summary>
	    public Int64 GetBuBuildBuildInsurancesCount()
        {
            // The filter is built as text, for example "FID_BU_BUILDING" = 42 for FID 42. The
            // column name is double-quoted so that it is matched as written.
            return this.Connection.FeatureClasses["LM_BU_BUILD_BUILD_INSUR"].
		               GetFeatureCount(String.Format(
				       "\"{0}\" = {1}", 
					   "FID_BU_BUILDING", 
				       this.FID));
        }

        #endregion
        #region Navigate Parents
        
        /// <summary>
        /// Gets the AdMunicipality element referenced by FID_AD_MUNICIPALITY.
        /// </summary>
		[ParentRelation("LM_AD_MUNICIPALITY", "FID", ATTRIBUTE_FID_AD_MUNICIPALITY)]
        public AdMunicipality GetAdMunicipality()
        {
		    // An empty municipality link returns null without querying.
		    if (!this.AdMunicipalityFID.HasValue)
            {
                return null;
            }

            // The table name must stay the same as in the ParentRelation attribute.
            return FeatureItem.Get<AdMunicipality>(this.Connection, "LM_AD_MUNICIPALITY",
                                     this.AdMunicipalityFID.Value);
        }

        /// <summary>
        /// Gets the NdNumberDomain element referenced by FID_IDENTND.
        /// </summary>
		[ParentRelation("LM_ND_NUMBER_DOMAIN", "FID", ATTRIBUTE_FID_IDENTND)]
        public NdNumberDomain GetNdNumberDomain()
        {
		    // A null FID_IDENTND means no number domain, and null is returned.
		    if (!this.IdentndFID.HasValue)
            {
                return null;
            }

            return FeatureItem.Get<NdNumberDomain>(this.Connection, "LM_ND_NUMBER_DOMAIN",
                                     this.IdentndFID.Value);
        }

        /// <summary>
        /// Gets the OwProperty element referenced by FID_OW_PROPERTY.
        /// </summary>
		[ParentRelation("LM_OW_PROPERTY", "FID", ATTRIBUTE_FID_OW_PROPERTY)]
        public OwProperty GetOwProperty()
        {
		    // A building without a property link returns null.
		    if (!this.OwPropertyFID.HasValue)
            {
                return null;
            }

            return FeatureItem.Get<OwProperty>(this.Connection, "LM_OW_PROPERTY",
                                     this.OwPropertyFID.Value);
        }
		#endregion

        #region Navigate Children

 		/// <summary>
        /// Gets the BuHouseEntrance  elements referenced by FID.
        /// </summary>
	    [ChildRelation("LM_BU_HOUSE_ENTRANCE", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<BuHouseEntrance> GetBuHouseEntrances()
        {
            // This uses the same FID_BU_BUILDING key as the count method below, so the list and
            // its count stay consistent.
            FeatureItemCollection<BuHouseEntrance> list = FeatureItem.Get<BuHouseEntrance, FeatureItemCollection<BuHouseEntrance>>(
                 this.Connection,
                "LM_BU_HOUSE_ENTRANCE",
                "FID_BU_BUILDING", 
                this.FID);

           return list;
        }
        /// <summary>
        /// Gets the count of the child elements BuHouseEntrance referenced by FID.
        /// </summary>
	    public Int64 GetBuHouseEntrancesCount()
        {
            // The count is computed in the database from the text filter, so no entrance features
            // are loaded.
            return this.Connection.FeatureClasses["LM_BU_HOUSE_ENTRANCE"].
		               GetFeatureCount(String.Format(
				       "\"{0}\" = {1}", 
					   "FID_BU_BUILDING", 
				       this.FID));
        }

 		/// <summary>
        /// Gets the LcSurface  elements referenced by FID.
        /// </summary>
	    [ChildRelation("LM_LC_SURFACE", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<LcSurface> GetLcSurfaces()
        {
            // Surfaces are found through their FID_BU_BUILDING column.
            FeatureItemCollection<LcSurface> list = FeatureItem.Get<LcSurface, FeatureItemCollection<LcSurface>>(
                 this.Connection,
                "LM_LC_SURFACE",
                "FID_BU_BUILDING", 
                this.FID);

           return list;
        }
        /// <summary>
        /// Gets the count of the child elements LcSurface referenced by FID.
        /// </summary>
	    public Int64 GetLcSurfacesCount()
        {
            // The filter is the same as in GetLcSurfaces, so this count matches that list's
            // length.
            return this.Connection.FeatureClasses["LM_LC_SURFACE"].
		               GetFeatureCount(String.Format(
				       "\"{0}\" = {1}", 
					   "FID_BU_BUILDING", 
				       this.FID));
        }

 		/// <summary>
        /// Gets the PaStakeout  elements referenced by FID.
        /// </summary>
	    [ChildRelation("LM_PA_STAKEOUT", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<PaStakeout> GetPaStakeouts()
        {
            FeatureItemCollection<PaStakeout> list = FeatureItem.Get<PaStakeout, FeatureItemCollection<PaStakeout>>(
                 this.Connection,
                "LM_PA_STAKEOUT",
                "FID_BU_BUILDING", 
                this.FID);

           return list;
        }
        /// <summary>
        /// Gets the count of the child elements PaStakeout referenced by FID.
        /// </summary>
	    public Int64 GetPaStakeoutsCount()
        {
            // The count uses the same key column as GetPaStakeouts.
            return this.Connection.FeatureClasses["LM_PA_STAKEOUT"].
		               GetFeatureCount(String.Format(
				       "\"{0}\" = {1}", 
					   "FID_BU_BUILDING", 
				       this.FID));
        }



 		/// <summary>
        /// Gets the PaSurfaceProject  elements referenced by FID.
        /// </summary>
	    [ChildRelation("LM_PA_SURFACE_PROJ", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<PaSurfaceProject> GetPaSurfaceProjects()
        {
            // Surface projects live in LM_PA_SURFACE_PROJ and link back through FID_BU_BUILDING.
            FeatureItemCollection<PaSurfaceProject> list = FeatureItem.Get<PaSurfaceProject, FeatureItemCollection<PaSurfaceProject>>(
                 this.Connection,
                "LM_PA_SURFACE_PROJ",
                "FID_BU_BUILDING", 
                this.FID);

           return list;
        }
        /// <summary>
        /// Gets the count of the child elements PaSurfaceProject referenced by FID.
        /// </summary>
	    public Int64 GetPaSurfaceProjectsCount()
        {
            // The count is taken in the database with the same key as the list above.
            return this.Connection.FeatureClasses["LM_PA_SURFACE_PROJ"].
		               GetFeatureCount(String.Format(
				       "\"{0}\" = {1}", 
					   "FID_BU_BUILDING", 
				       this.FID));
        }

 		/// <summary>
        /// Gets the SoSingleObject  elements referenced by FID.
        /// </summary>
	    [ChildRelation("LM_SO_SINGLE_OBJECT", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<SoSingleObject> GetSoSingleObjects()
        {
            FeatureItemCollection<SoSingleObject> list = FeatureItem.Get<SoSingleObject, FeatureItemCollection<SoSingleObject>>(
                 this.Connection,
                "LM_SO_SINGLE_OBJECT",
                "FID_BU_BUILDING", 
                this.FID);

           return list;
        }
        /// <summary>
        /// Gets the count of the child elements SoSingleObject referenced by FID.
        /// </summary>
	    public Int64 GetSoSingleObjectsCount()
        {
            // The count uses the same FID_BU_BUILDING filter as GetSoSingleObjects.
            return this.Connection.FeatureClasses["LM_SO_SINGLE_OBJECT"].
		               GetFeatureCount(String.Format(
				       "\"{0}\" = {1}", 
					   "FID_BU_BUILDING", 
				       this.FID));
        }

		/// <summary>
        /// Gets the BuBuildingLabel  elements referenced by FID_PARENT.
        /// </summary>
        [ChildRelation("LM_BU_BUILDING_TBL", "FID_PARENT", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<BuBuildingLabel> GetBuBuildingLabels()
        {
            // Labels link through FID_PARENT, which differs from the other children, and no count
            // method is provided for them.
            FeatureItemCollection<BuBuildingLabel> list = FeatureItem.Get<BuBuildingLabel, FeatureItemCollection<BuBuildingLabel>>(
                 this.Connection,
                "LM_BU_BUILDING_TBL",
                "FID_PARENT", 
                this.FID);

           return list;
        }
        
        #endregion
        #endregion

        #region Validation and Creation

        /// <summary>
        /// Validates if the vector class name is a LM_BU_BUILDING.
        /// </summary>
        /// <param name="featureClass">The feature class.</param>
        /// <returns></returns>
        protected override Boolean IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            // The guard avoids formatting the message when debug logging is off.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", 
									featureClass.Name);
            }

            // The comparison ignores case and uses no culture, so "lm_bu_building" also passes.
            return String.Equals(
                FEATURE_CLASS_NAME,
                featureClass.Name,
                StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Validates if the defined feature is a LM_BU_BUILDING.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns>True if the feature is a valid LM_BU_BUILDING, otherwise false.</returns>
        /// <remarks>
        /// LM_BU_BUILDING Feature with FID x does not belong to the feature class LM_BU_BUILDING
        /// </remarks>
        public static Boolean IsValidFeature(Feature feature)
        {
            // A null feature returns false here, while CreateNew throws on a null argument.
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
			
		    // feature.FeatureClass is dereferenced with no null check.
		    return String.Equals(
                FEATURE_CLASS_NAME,
                feature.FeatureClass.Name,
                StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Creates a new instance of the BuBuilding type.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns>A new instance of the BuBuilding, otherwise null.</returns>
        public static BuBuilding CreateNew(TBConnection connection)
        {
            // Failing early here gives a named argument in the exception.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (featureClass == null)
            {
                // A schema without LM_BU_BUILDING raises this exception rather than returning
                // null, despite what the doc comment says.
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }

            // The feature is created in memory through the class. Saving it is the caller's job.
            Feature feature = featureClass.CreateFeature();
            return new BuBuilding(feature);
        }

        /// <summary>
        /// Gets a BuBuilding by the given connection and fid.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fid">The fid.</param>
        /// <returns>A BuBuilding, otherwise null.</returns>
        /// <remarks>
        /// LM_BU_BUILDING Feature with FID x does not belong to the feature class LM_BU_BUILDING
        /// </remarks>
        public static BuBuilding Get(TBConnection connection, long fid)
        {
            // There is no connection or class null check here, unlike in CreateNew.
            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = featureClass.GetFeature(fid);
            // An unknown FID gives null.
            if (feature == null)
            {
                return null;
            }

            return new BuBuilding(feature);
        }
		
        /// <summary>
        /// Gets BuBuilding features by the given connection and fids.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fids">The fids.</param>
        /// <returns>A collection of BuBuildings</returns>
        /// <remarks>
        /// LM_BU_BUILDING Feature with FID x does not belong to the feature class LM_BU_BUILDING
        /// </remarks>
        public static FeatureItemCollection<BuBuilding>  Get(TBConnection connection, long[] fids)
        {
            // All requested FIDs are fetched in one call through the shared FeatureItem helper.
            return FeatureItem.Get<BuBuilding, FeatureItemCollection<BuBuilding>>(
                connection,
                FEATURE_CLASS_NAME,
                fids);
        }
        #endregion
    }
}
