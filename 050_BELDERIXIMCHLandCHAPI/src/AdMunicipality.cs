namespace BELDERIX.IM.CH.LandCH.API
{
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;
    using log4net;
    using System;
    using Attribute = Autodesk.Map.IM.Data.Attribute;
    
    
    /// <summary>
    /// AdMunicipality API Feature class definition
    /// </summary>
    [FeatureItem("LM_AD_MUNICIPALITY")]
    public class AdMunicipality : FeatureItem
    {
        
        /// <summary>
        /// Logger instance
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(AdMunicipality));
        
        /// <summary>
        /// Name of the feature class
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_AD_MUNICIPALITY";
        
        /// <summary>
        ///  Attribute name canton_number
        /// </summary>
        public const string ATTRIBUTE_CANTON_NUMBER = "CANTON_NUMBER";
        
        /// <summary>
        ///  Attribute name FOSNR
        /// </summary>
        public const string ATTRIBUTE_FOSNR = "FOSNR";
        
        /// <summary>
        ///  Attribute name name
        /// </summary>
        public const string ATTRIBUTE_NAME = "NAME";
        
        /// <summary>
        ///  Attribute name ufid
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";
        
        /// <summary>
        /// Construtor for creating a new <see cref="AdMunicipality"/> feature object by passing a valid <see cref="Feature"/>.
        /// </summary>
        /// <param name="feature">Feature object with valid feature class <see cref="AdMunicipality.FEATURE_CLASS_NAME"/>.</param>
        public AdMunicipality(Feature feature) : 
                base(feature)
        {
        }
        
        /// <summary>
        /// Gets / sets the value of attribute name 'canton_number' (Kantons-Nummer).
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_CANTON_NUMBER)]
        [AttributeValidationRule("LM_AD_MUNICIPALITY", ATTRIBUTE_CANTON_NUMBER)]
        public System.Nullable<double> CantonNumber
        {
            get
            {
                Attribute attribute = this.Feature.Attributes[ATTRIBUTE_CANTON_NUMBER];
                if (attribute.IsDBNull)
                {
                    return null;
                }
                // Canton number is held as a double, so whole numbers come back with a fractional
                // type, for example 3 reads as 3.0.
                return attribute.ValueDouble;
            }
            set
            {
                Attribute attribute = this.Feature.Attributes[ATTRIBUTE_CANTON_NUMBER];
                attribute.Value = value;
            }
        }
        
        /// <summary>
        /// Gets / sets the value of attribute name 'FOSNR' (FOSNR).
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FOSNR)]
        [AttributeValidationRule("LM_AD_MUNICIPALITY", ATTRIBUTE_FOSNR)]
        public System.Nullable<double> FosNR
        {
            get
            {
                Attribute attribute = this.Feature.Attributes[ATTRIBUTE_FOSNR];
                if (attribute.IsDBNull)
                {
                    return null;
                }
                // FOSNR is read as a double like the canton number, so comparisons against integer
                // codes need a conversion.
                return attribute.ValueDouble;
            }
            set
            {
                Attribute attribute = this.Feature.Attributes[ATTRIBUTE_FOSNR];
                attribute.Value = value;
            }
        }
        
        /// <summary>
        /// Gets / sets the value of attribute name 'name' (Name).
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_NAME)]
        [AttributeValidationRule("LM_AD_MUNICIPALITY", ATTRIBUTE_NAME)]
        public string Name
        {
            get
            {
                Attribute attribute = this.Feature.Attributes[ATTRIBUTE_NAME];
                if (attribute.IsDBNull)
                {
                    return null;
                }
                return attribute.ValueString;
            }
            set
            {
                Attribute attribute = this.Feature.Attributes[ATTRIBUTE_NAME];
                attribute.Value = value;
            }
        }
        
        /// <summary>
        /// Gets / sets the value of attribute name 'ufid' (UFID).
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule("LM_AD_MUNICIPALITY", ATTRIBUTE_UFID)]
        public System.Nullable<long> UFID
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
        
        /// <summary>
        /// Returns the child objects for the feature class AdMunicipBoundProjects.
        /// </summary>
        [ChildRelation("LM_AD_MUNICIP_BOUND_PROJ", "FID", "FID", RelationType.ONE_TO_MANY)]
        public FeatureItemCollection<AdMunicipBoundProject> GetAdMunicipBoundProjects()
        {
            // Children are matched on their FID_AD_MUNICIPALITY column equal to this FID, even
            // though the attribute names FID on both sides.
            FeatureItemCollection<AdMunicipBoundProject> featureItems = FeatureItem.Get<AdMunicipBoundProject, FeatureItemCollection<AdMunicipBoundProject>>(this.Connection, "LM_AD_MUNICIP_BOUND_PROJ", "FID_AD_MUNICIPALITY", this.FID);
            return featureItems;
        }
        
        /// <summary>
        /// Returns the number of child objects for the feature class AdMunicipBoundProjects.
        /// </summary>
        public long GetAdMunicipBoundProjectsCount()
        {
            // The filter is built as a quoted column equal to the FID, for example
            // "FID_AD_MUNICIPALITY" = 42; the FID is a long, so no quoting of the value is needed.
            return this.Connection.FeatureClasses["LM_AD_MUNICIP_BOUND_PROJ"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUNICIPALITY", this.FID));
        }
        
        /// <summary>
        /// Returns the child objects for the feature class AdMunicipBoundarys.
        /// </summary>
        [ChildRelation("LM_AD_MUNICIP_BOUNDARY", "FID", "FID", RelationType.ONE_TO_MANY)]
        public FeatureItemCollection<AdMunicipBoundary> GetAdMunicipBoundarys()
        {
            // Boundaries point back to their municipality through FID_AD_MUNICIPALITY, which
            // AdMunicipBoundary exposes as AdMunicipalityFID.
            FeatureItemCollection<AdMunicipBoundary> featureItems = FeatureItem.Get<AdMunicipBoundary, FeatureItemCollection<AdMunicipBoundary>>(this.Connection, "LM_AD_MUNICIP_BOUNDARY", "FID_AD_MUNICIPALITY", this.FID);
            return featureItems;
        }
        
        /// <summary>
        /// Returns the number of child objects for the feature class AdMunicipBoundarys.
        /// </summary>
        public long GetAdMunicipBoundarysCount()
        {
            // The count runs in the database and loads no features, so it can be cheaper than
            // taking the size of GetAdMunicipBoundarys.
            return this.Connection.FeatureClasses["LM_AD_MUNICIP_BOUNDARY"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUNICIPALITY", this.FID));
        }
        
        /// <summary>
        /// Returns the child objects for the feature class BuBuildings.
        /// </summary>
        [ChildRelation("LM_BU_BUILDING", "FID", "FID", RelationType.ONE_TO_MANY)]
        public FeatureItemCollection<BuBuilding> GetBuBuildings()
        {
            // Buildings use the same FID_AD_MUNICIPALITY link column as the boundary and project
            // children.
            FeatureItemCollection<BuBuilding> featureItems = FeatureItem.Get<BuBuilding, FeatureItemCollection<BuBuilding>>(this.Connection, "LM_BU_BUILDING", "FID_AD_MUNICIPALITY", this.FID);
            return featureItems;
        }
        
        /// <summary>
        /// Returns the number of child objects for the feature class BuBuildings.
        /// </summary>
        public long GetBuBuildingsCount()
        {
            // The class name is looked up directly, so a missing LM_BU_BUILDING class fails here
            // with a null reference.
            return this.Connection.FeatureClasses["LM_BU_BUILDING"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUNICIPALITY", this.FID));
        }
        
        /// <summary>
        /// Returns the child objects for the feature class AdMunicipalityLabels.
        /// </summary>
        [ChildRelation("LM_AD_MUNICIPALITY_TBL", "FID_PARENT", "FID", RelationType.ONE_TO_MANY)]
        public FeatureItemCollection<AdMunicipalityLabel> GetAdMunicipalityLabels()
        {
            // Labels link through FID_PARENT, not FID_AD_MUNICIPALITY, so this relation has no
            // matching count method built on the shared filter.
            FeatureItemCollection<AdMunicipalityLabel> featureItems = FeatureItem.Get<AdMunicipalityLabel, FeatureItemCollection<AdMunicipalityLabel>>(this.Connection, "LM_AD_MUNICIPALITY_TBL", "FID_PARENT", this.FID);
            return featureItems;
        }
        
        /// <summary>
        /// Validates the passed <see cref="FeatureClass"/> if it can be used to create a new <see cref="AdMunicipality"/> feature object.
        /// </summary>
        /// <param name="featureClass"><see cref="FeatureClass"/> to validate.</param>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                AdMunicipality.Log.Debug("argument is null");
                return false;
            }
            if (AdMunicipality.Log.IsDebugEnabled)
            {
                AdMunicipality.Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }
            // The name comparison ignores case, matching the other wrappers.
            return string.Equals(AdMunicipality.FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        
        /// <summary>
        /// Checks if a <see cref="Feature"/> has a valid feature class to be used for creating a <see cref="AdMunicipality"/> feature object.
        /// </summary>
        /// <param name="feature">The <see cref="Feature"/> on which to perform validation..</param>
        public static bool IsValidFeature(Feature feature)
        {
            if (feature == null)
            {
                AdMunicipality.Log.Debug("argument is null");
                return false;
            }
            if (AdMunicipality.Log.IsDebugEnabled)
            {
                AdMunicipality.Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }
            // Only the feature is null-checked; the class name is then read from its FeatureClass.
            return string.Equals(AdMunicipality.FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        
        /// <summary>
        /// Creates a new <see cref="AdMunicipality"/> object using a specified <see cref="TBConnection"/>.
        /// </summary>
        /// <param name="connection"> Connection which is required to create a new <see cref="AdMunicipality"/> object.</param>
        /// <exception cref="ArgumentNullException"><paramref name="connection"/> is null.</exception>
        /// <exception cref="FeatureClassNotFoundException">Feature class object for <see cref="AdMunicipality.FEATURE_CLASS_NAME"/> could not be found.</exception>
        /// <returns><see cref="AdMunicipality"/> object.</returns>
        public static AdMunicipality CreateNew(TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            // A missing class is reported with its name so the cause is clear from the exception.
            FeatureClass featureClass = connection.FeatureClasses[AdMunicipality.FEATURE_CLASS_NAME];
            if (featureClass == null)
            {
                throw new FeatureClassNotFoundException(AdMunicipality.FEATURE_CLASS_NAME);
            }
            Feature feature = featureClass.CreateFeature();
            return new AdMunicipality(feature);
        }
        
        /// <summary>
        /// Gets an existing <see cref="AdMunicipality"/> object using a specified <see cref="TBConnection"/> and FID.
        /// </summary>
        /// <param name="connection">Connection to get the <see cref="AdMunicipality"/> object from.</param>
        /// <param name="fid"><see cref="AdMunicipality"/> FID.</param>
        /// <returns>The requested <see cref="AdMunicipality"/> object or null, if <paramref name="fid"/> does not exist in database.</returns>
        public static AdMunicipality Get(TBConnection connection, long fid)
        {
            // No null checks here; a missing class or null connection surfaces as a
            // NullReferenceException.
            FeatureClass featureClass = connection.FeatureClasses[AdMunicipality.FEATURE_CLASS_NAME];
            Feature feature = featureClass.GetFeature(fid);
            if (feature == null)
            {
                return null;
            }
            return new AdMunicipality(feature);
        }
        
        /// <summary>
        /// Gets a list of existing <see cref="AdMunicipality"/> objects using a specified <see cref="TBConnection"/> and FIDs.
        /// </summary>
        /// <param name="connection">Connection to get the <see cref="AdMunicipality"/> object from.</param>
        /// <param name="fids">FIDs of the requested <see cref="AdMunicipality"/> objects.</param>
        /// <returns>List of <see cref="AdMunicipality"/> objects.</returns>
        public static FeatureItemCollection<AdMunicipality> Get(TBConnection connection, long[] fids)
        {
            // The fid list is handed to the shared helper as is.
            return FeatureItem.Get<AdMunicipality, FeatureItemCollection<AdMunicipality>>(connection, AdMunicipality.FEATURE_CLASS_NAME, fids);
        }
    }
}
