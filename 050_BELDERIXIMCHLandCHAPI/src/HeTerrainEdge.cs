using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data.DataValidation;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// Represents a FeatureItem of FeatureClass LM_HE_TERRAIN_EDGE.
    /// </summary>
    [FeatureItem("LM_HE_TERRAIN_EDGE")]
    public class HeTerrainEdge : LineStringFeatureItem
    {
        /// <summary>
        /// The FeatureClass name.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_HE_TERRAIN_EDGE";

        #region Constructors

        /// <summary>
        /// Creates a new HeTerrainEdge.
        /// </summary>
        /// <param name="feature"></param>
        public HeTerrainEdge(Autodesk.Map.IM.Data.Feature feature)
            : base(feature)
        {
        }

        #endregion // Constructors

        /// <summary>
        /// The name of the attribute FID_AD_MUTPERIMETER.
        /// </summary>
        public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";

        /// <summary>
        /// The name of the attribute ID_HEIGHT_CLASS.
        /// </summary>
        public const string ATTRIBUTE_ID_HEIGHT_CLASS = "ID_HEIGHT_CLASS";

        /// <summary>
        /// The name of the attribute ID_LINETYPE.
        /// </summary>
        public const string ATTRIBUTE_ID_LINETYPE = "ID_LINETYPE";

        /// <summary>
        /// The name of the attribute ID_QUALITY.
        /// </summary>
        public const string ATTRIBUTE_ID_QUALITY = "ID_QUALITY";

        /// <summary>
        /// The name of the attribute UFID.
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";

        #region FeatureAttributes

        /// <summary>
        /// Get or set the FID of the AdMutperimeter in the related FeatureClass
        /// LM_AD_MUTPERIMETER.
        /// </summary>
        [FeatureAttribute("FID_AD_MUTPERIMETER")]
        [AttributeValidationRule("LM_HE_TERRAIN_EDGE", "FID_AD_MUTPERIMETER")]
        public long? AdMutperimeterFID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                // A NULL perimeter FID reads as null, so "not linked" can be told apart from a
                // real FID.
                return attribute.IsDBNull ? null : (long?) attribute.ValueLong;
            }

            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                // Assigning null through this setter is how the edge's perimeter link is cleared.
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Get or set the ID of the HeightClass.
        /// </summary>
        [FeatureAttribute("ID_HEIGHT_CLASS")]
        [AttributeValidationRule("LM_HE_TERRAIN_EDGE", "ID_HEIGHT_CLASS")]
        public long? HeightClassID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_HEIGHT_CLASS];
                // An unset height class reads as null rather than as a default number.
                return attribute.IsDBNull ? null : (long?) attribute.ValueLong;
            }

            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_HEIGHT_CLASS];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Get or set the ID of the Linetype.
        /// </summary>
        [FeatureAttribute("ID_LINETYPE")]
        [AttributeValidationRule("LM_HE_TERRAIN_EDGE", "ID_LINETYPE")]
        public long? LineTypeID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_LINETYPE];
                // The property is spelled LineTypeID while the column is ID_LINETYPE; callers use
                // the property name.
                return attribute.IsDBNull ? null : (long?) attribute.ValueLong;
            }

            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_LINETYPE];
                // The line type ID is stored as given; this setter does not check that the ID
                // exists.
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Get or set the ID of the Quality.
        /// </summary>
        [FeatureAttribute("ID_QUALITY")]
        [AttributeValidationRule("LM_HE_TERRAIN_EDGE", "ID_QUALITY")]
        public long? QualityID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_QUALITY];
                // An unset quality reads as null.
                return attribute.IsDBNull ? null : (long?) attribute.ValueLong;
            }

            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_QUALITY];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Get or set the UFID.
        /// </summary>
        [FeatureAttribute("UFID")]
        [AttributeValidationRule("LM_HE_TERRAIN_EDGE", "UFID")]
        public long? UFID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
                // A NULL UFID reads as null, as in the other getters.
                return attribute.IsDBNull ? null : (long?) attribute.ValueLong;
            }

            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_UFID];
                attribute.Value = value;
            }
        }
        #endregion // FeatureAttributes
       
        #region NavigationProperties

        /// <summary>
        /// Returns the AdMutperimeter item related to this instance through the
        /// relation AdMutperimeter.
        /// </summary>
        /// <returns></returns>
        [ParentRelation("LM_AD_MUTPERIMETER", "FID", "FID_AD_MUTPERIMETER")]
        public AdMutperimeter GetAdMutperimeter()
        {
            // Without a stored FID no lookup is made; the cast below would throw
            // InvalidOperationException on a null long?.
            if (AdMutperimeterFID == null)
                return null;

            // The parent is looked up in LM_AD_MUTPERIMETER on this edge's own connection.
            return Get<AdMutperimeter>(Connection, "LM_AD_MUTPERIMETER", (long)AdMutperimeterFID);
        }
        #endregion // NavigationProperties

        /// <summary>
        /// Validates the FeatureClass of the passed Feature.
        /// </summary>
        /// <param name="featureClass"></param>
        /// <returns>true if featureClass is valid</returns>
        protected override bool IsValidFeatureClass(Autodesk.Map.IM.Data.FeatureClass featureClass)
        {
            // A null class gives false rather than an exception.
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }
 
            // The guard skips building the formatted message unless debug logging is on.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }

            // The match is case-insensitive with the invariant culture.
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, System.StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Validates the FeatureClass of the passed Feature.
        /// </summary>
        /// <param name="feature"></param>
        /// <returns>bool</returns>
        public static bool IsValidFeature(Autodesk.Map.IM.Data.Feature feature)
        {
            // A null feature gives false, so this can be used as a type test.
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }
 
            if (Log.IsDebugEnabled)
            {
                // This logs the FeatureClass object, whose ToString decides the text shown.
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }

            // Only the class name is compared; the line geometry is not inspected.
            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, System.StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Create a new HeTerrainEdge instance.
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static HeTerrainEdge CreateNew(Autodesk.Map.IM.Data.TBConnection connection)
        {
            // A null connection is rejected up front with ArgumentNullException.
            if (connection == null)
                throw new System.ArgumentNullException("connection");

            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A missing terrain-edge class gives a named exception instead of a null wrapper.
            if (featureClass == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            // The feature comes from this class, so the wrapper always holds a feature of the
            // expected class.
            var feature = featureClass.CreateFeature();

            return new HeTerrainEdge(feature);
        }

        /// <summary>
        /// Get a HeTerrainEdge instance.
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="fid"></param>
        /// <returns></returns>
        public static HeTerrainEdge Get(Autodesk.Map.IM.Data.TBConnection connection, long fid)
        {
            // This lookup does not check the connection or the class the way CreateNew does.
            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var feature = featureClass.GetFeature(fid);
           
            // An FID that matches no feature gives null.
            if (feature == null)
                return null;

            return new HeTerrainEdge(feature);
        }

        /// <summary>
        /// Get a collection of HeTerrainEdge instances.
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="fids"></param>
        /// <returns></returns>
        public static FeatureItemCollection<HeTerrainEdge> Get(Autodesk.Map.IM.Data.TBConnection connection, long[] fids)
        {
            // Several edges are fetched at once through the shared generic helper.
            return Get<HeTerrainEdge, FeatureItemCollection<HeTerrainEdge>>(connection, FEATURE_CLASS_NAME, fids);
        }

        #region logger

        /// <summary>
        /// There is one logger per type, so this class's debug output can be enabled on its own.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(HeTerrainEdge));

        #endregion // logger
    }
}
