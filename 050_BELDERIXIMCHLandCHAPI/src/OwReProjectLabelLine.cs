namespace BELDERIX.IM.CH.LandCH.API
{
    using System;
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;
    using Attribute = Autodesk.Map.IM.Data.Attribute;
    using log4net;

    /// <summary>
    /// Represents the ow_re_project_label_line object class.
    /// </summary>
    /// <remarks>Objektlinienart mit Zuordnung zu Objektbezeichnung zur Hinweisgebung über Ursprung der Textlage (Pfeil)</remarks>
    [FeatureItem("LM_OW_RE_PROJ_TBL_L")]
    public class OwReProjectLabelLine : LineStringFeatureItem
    {
        #region public constants

        /// <summary>
        /// The name of the feature class.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_OW_RE_PROJ_TBL_L";

        /// <summary>
        /// The name of the FID_PARENT attribute.
        /// </summary>
        public const string ATTRIBUTE_FID_PARENT = "FID_PARENT";

        /// <summary>
        /// The name of the UFID attribute.
        /// </summary>
        /// <remarks>Identifikator für Datensatz</remarks>
        public const string ATTRIBUTE_UFID = "UFID";

        #endregion

        #region protected logger

        /// <summary>
        /// Logger.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(OwReProjectLabelLine));

        #endregion        

        /// <summary>
        /// Initializes a new instance of the <see cref="OwReProjectLabelLine"/> class.
        /// </summary>
        /// <param name="feature">The feature.</param>
        public OwReProjectLabelLine(Feature feature) : base(feature)
        {
        }

        #region public Attributes
        
        /// <summary>
        /// Gets or sets the Parent FID attribute.
        /// </summary>
        /// <value>The parent FID.</value>
        [FeatureAttribute(ATTRIBUTE_FID_PARENT)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_PARENT)]
        public Int64 ParentFID
        { 
            get 
            { 
			      Attribute a = Feature.Attributes[ATTRIBUTE_FID_PARENT];
			      // Not nullable: a NULL parent key is read through ValueLong without a null
			      // check, so callers always get a number back.
			      return a.ValueLong;
			      }
            set
            {
			      Attribute a = Feature.Attributes[ATTRIBUTE_FID_PARENT];
			      // Every leader line is expected to carry its label's FID here;
			      // GetOwReProjectLabel depends on it.
			      a.Value = value;
			      }
        }
        
        /// <summary>
        /// Gets or sets the UFID attribute.
        /// </summary>
        /// <value>The UFID.</value>
        /// <remarks>Identifikator für Datensatz</remarks>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public Int64? Ufid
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
        /// Gets the ow re project label.
        /// </summary>
        /// <returns>the related parent object</returns>
        [ParentRelation("LM_OW_RE_PROJ_TBL", "FID", "FID_PARENT")]
        public OwReProjectLabel GetOwReProjectLabel()
        {
            // There is no null check, unlike the parent lookup on OwReProject; the lookup always
            // runs with whatever ParentFID holds.
            return Get<OwReProjectLabel>(Connection, "LM_OW_RE_PROJ_TBL", ParentFID);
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
            // A null class counts as invalid.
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

            // Only the feature class name is compared.
            return string.Equals(
                FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Creates a new instance of the <see cref="OwReProjectLabelLine"/> class.
        /// </summary>
        /// <param name="connection">Database connection.</param>
        /// <returns>
        /// New feature item.
        /// </returns>
        /// <exception cref="ArgumentNullException">The connection is null.</exception>
        /// <exception cref="FeatureClassNotFoundException">Featureclass not found.</exception>
        public static OwReProjectLabelLine CreateNew(TBConnection connection)
        {
            // The connection is checked before it is used.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            // The new line starts unlinked; ParentFID must be set to attach it to a label.
            Feature feature = fc.CreateFeature();
            var item = new OwReProjectLabelLine(feature);
            return item;
        }
 
        /// <summary>
        /// Gets the item with the specified key.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fid">The key.</param>
        /// <returns>item or null if not found.</returns>
        public static OwReProjectLabelLine Get(TBConnection connection, long fid)
        {
            // Neither the connection nor the feature class is checked before use.
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);
            if (feature == null)
            {
                // An unknown key gives null.
                return null;
            }
            return new OwReProjectLabelLine(feature);
        }

        /// <summary>
        /// Gets the items with the specified keys.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fids">The keys.</param>
        /// <returns>collection of found OwReProjectLabelLine items</returns>
        public static FeatureItemCollection<OwReProjectLabelLine> Get(TBConnection connection, long[] fids)
        {
            // Keys without a matching feature are left out.
            return Get<OwReProjectLabelLine, FeatureItemCollection<OwReProjectLabelLine>>(connection, FEATURE_CLASS_NAME, fids);
        }

        #endregion
    }
}
