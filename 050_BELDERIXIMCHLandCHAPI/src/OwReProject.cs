namespace BELDERIX.IM.CH.LandCH.API
{
    using System;
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;
    using Attribute = Autodesk.Map.IM.Data.Attribute;
    using log4net;

    /// <summary>
    /// Represents the ow_re_project class.
    /// </summary>
    /// <remarks>Objektart</remarks>
    [FeatureItem("LM_OW_RE_PROJ")]
    public class OwReProject : CompoundPolygonFeatureItem
    {
        #region public constants

        /// <summary>
        /// The name of the feature class.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_OW_RE_PROJ";

        /// <summary>
        /// The name of the AREA_REGISTER attribute.
        /// </summary>
        /// <remarks>Areal gemäss ÖREB-Kataster</remarks>
        public const string ATTRIBUTE_AREA_REGISTER = "AREA_REGISTER";

        /// <summary>
        /// The name of the FID_OW_PROP_PROJ attribute.
        /// </summary>
        public const string ATTRIBUTE_FID_OW_PROP_PROJ = "FID_OW_PROP_PROJ";

        /// <summary>
        /// The name of the PROPERTY_INDEX attribute.
        /// </summary>
        /// <remarks>Eigentum</remarks>
        public const string ATTRIBUTE_PROPERTY_INDEX = "PROPERTY_INDEX";

        /// <summary>
        /// The name of the UFID attribute.
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";

        #endregion

        #region protected logger

        /// <summary>
        /// Logger.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(OwReProject));

        #endregion        

        /// <summary>
        /// Initializes a new instance of the <see cref="OwReProject"/> class.
        /// </summary>
        /// <param name="feature">The feature.</param>
        public OwReProject(Feature feature) : base(feature)
        {
        }

        #region public Attributes
        
        /// <summary>
        /// Gets or sets the Area Register attribute.
        /// </summary>
        /// <value>Area Register.</value>
        /// <remarks>Areal gemäss ÖREB-Kataster</remarks>
        [FeatureAttribute(ATTRIBUTE_AREA_REGISTER)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_AREA_REGISTER)]
        public Double? AreaRegister
        { 
            get 
            { 
			      Attribute a = Feature.Attributes[ATTRIBUTE_AREA_REGISTER];
			      // NULL maps to null, so an area that was never registered is not read as 0.
			      return a.IsDBNull ? (Double?)null : a.ValueDouble;
			      }
            set
            {
			      Attribute a = Feature.Attributes[ATTRIBUTE_AREA_REGISTER];
			      a.Value = value;
			      }
        }
        
        /// <summary>
        /// Gets or sets the Ow Prop Project FID attribute.
        /// </summary>
        /// <value>The Ow Prop Project FID.</value>
        [FeatureAttribute(ATTRIBUTE_FID_OW_PROP_PROJ)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_OW_PROP_PROJ)]
        public Int64? OwPropProjectFID
        { 
            get 
            { 
			      Attribute a = Feature.Attributes[ATTRIBUTE_FID_OW_PROP_PROJ];
			      // The foreign key to the parent project is null when the parcel has no parent;
			      // GetOwPropProject relies on this.
			      return a.IsDBNull ? (Int64?)null : a.ValueLong;
			      }
            set
            {
			      Attribute a = Feature.Attributes[ATTRIBUTE_FID_OW_PROP_PROJ];
			      a.Value = value;
			      }
        }
        
        /// <summary>
        /// Gets or sets the Eigentum attribute.
        /// </summary>
        /// <value>Property Index.</value>
        /// <remarks>Eigentum</remarks>
        [FeatureAttribute(ATTRIBUTE_PROPERTY_INDEX)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_PROPERTY_INDEX)]
        public String PropertyIndex
        { 
            get 
            { 
			      Attribute a = Feature.Attributes[ATTRIBUTE_PROPERTY_INDEX];
			      // A NULL column gives null; an empty string is returned as stored, so null and
			      // "" stay distinct.
			      return a.IsDBNull ? (String)null : a.ValueString;
			      }
            set
            {
			      Attribute a = Feature.Attributes[ATTRIBUTE_PROPERTY_INDEX];
			      a.Value = value;
			      }
        }
        
        /// <summary>
        /// Gets or sets the UFID attribute.
        /// </summary>
        /// <value>The UFID.</value>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public Int64? UFID
        { 
            get 
            { 
			      Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
			      // The UFID stays null until one is assigned.
			      return a.IsDBNull ? (Int64?)null : a.ValueLong;
			      }
            set
            {
			      Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
			      a.Value = value;
			      }
        }

        #endregion

        #region public Relations

        /// <summary>
        /// Gets the ow prop project.
        /// </summary>
        /// <returns>the related parent object</returns>
        [ParentRelation("LM_OW_PROP_PROJ", "FID", "FID_OW_PROP_PROJ")]
        public OwPropProject GetOwPropProject()
        {
            // Without a parent key there is nothing to look up, so null is returned before any
            // query is made.
            if (!OwPropProjectFID.HasValue) return null;
            // The class name is given as a literal here; it has to stay equal to the parent's
            // feature class name.
            return Get<OwPropProject>(Connection, "LM_OW_PROP_PROJ", OwPropProjectFID.Value);
        }

        /// <summary>
        /// Gets the labels.
        /// </summary>
        /// <returns>
        /// the related child objects
        /// </returns>
        [ChildRelation(OwReProjectLabel.FEATURE_CLASS_NAME, "FID_PARENT", "FID", RelationType.MandatoryRelation)]
        public FeatureItemCollection<OwReProjectLabel> GetOwReProjectLabels()
        {
            // Children are found by their FID_PARENT matching this FID; an unsaved or childless
            // parcel gives an empty collection.
            var items = Get<OwReProjectLabel, FeatureItemCollection<OwReProjectLabel>>(
                Connection, OwReProjectLabel.FEATURE_CLASS_NAME, "FID_PARENT", FID);
            return items;
        }

        #endregion

        #region protected Methods

        /// <summary>
        /// Determines whether the passed feature class is valid for this feature item class.
        /// </summary>
        /// <param name="featureClass">The feature class.</param>
        /// <returns>
        ///   <c>true</c> if the passed feature class is valid for this feature item class, otherwise
        ///   <c>false</c>.
        /// </returns>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null class is treated as invalid rather than raising.
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }

            // The name is compared ignoring case.
            return string.Equals(
                FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion

        #region "static members"

        /// <summary>
        /// Determines whether the feature is a valid object of this class.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns>
        ///   <c>true</c> if the feature is a valid object of this class, otherwise <c>false</c>. 
        /// </returns>
        public static bool IsValidFeature(Feature feature)
        {
            // A null feature yields false instead of an exception.
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }

            // Only the feature class name decides validity.
            return string.Equals(
                FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Creates a new instance of the <see cref="OwReProject"/> class.
        /// </summary>
        /// <param name="connection">Database connection.</param>
        /// <returns>
        /// New feature item.
        /// </returns>
        /// <exception cref="ArgumentNullException">The connection is null.</exception>
        /// <exception cref="FeatureClassNotFoundException">Featureclass not found.</exception>
        public static OwReProject CreateNew(TBConnection connection)
        {
            // The connection is checked before it is used to look up the class.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
            {
                // This is raised when the connected schema lacks this feature class.
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            // The new feature starts with all attributes unset, including the parent key.
            Feature feature = fc.CreateFeature();
            var item = new OwReProject(feature);
            return item;
        }
 
        /// <summary>
        /// Gets the item with the specified key.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fid">The key.</param>
        /// <returns>item or null if not found.</returns>
        public static OwReProject Get(TBConnection connection, long fid)
        {
            // Neither the connection nor the feature class is checked here, so either being
            // missing throws a NullReferenceException.
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);
            if (feature == null)
            {
                // An unknown key gives null; callers must check the result.
                return null;
            }
            return new OwReProject(feature);
        }

        /// <summary>
        /// Gets the items with the specified keys.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fids">The keys.</param>
        /// <returns>collection of found OwReProject items</returns>
        public static FeatureItemCollection<OwReProject> Get(TBConnection connection, long[] fids)
        {
            // Keys without a matching feature are absent from the result.
            return Get<OwReProject, FeatureItemCollection<OwReProject>>(connection, FEATURE_CLASS_NAME, fids);
        }

        #endregion
    }
}
