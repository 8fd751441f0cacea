using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data.DataValidation;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// Represents a FeatureItem of FeatureClass LM_HE_INDIV_POINT.
    /// </summary>
    [FeatureItem("LM_HE_INDIV_POINT")]
    public class HeIndivPoint : PointFeatureItem
    {
        /// <summary>
        /// The FeatureClass name.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_HE_INDIV_POINT";

        #region Constructors

        /// <summary>
        /// Creates a new HeIndivPoint.
        /// </summary>
        /// <param name="feature"></param>
        public HeIndivPoint(Autodesk.Map.IM.Data.Feature feature)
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
        /// The name of the attribute ID_ORIGIN.
        /// </summary>
        public const string ATTRIBUTE_ID_ORIGIN = "ID_ORIGIN";

        /// <summary>
        /// The name of the attribute ID_QUALITY.
        /// </summary>
        public const string ATTRIBUTE_ID_QUALITY = "ID_QUALITY";

        /// <summary>
        /// The name of the attribute TB_ACCURACY_HEIGHT.
        /// </summary>
        public const string ATTRIBUTE_TB_ACCURACY_HEIGHT = "TB_ACCURACY_HEIGHT";

        /// <summary>
        /// The name of the attribute TB_ACCURACY_POSITION.
        /// </summary>
        public const string ATTRIBUTE_TB_ACCURACY_POSITION = "TB_ACCURACY_POSITION";

        /// <summary>
        /// The name of the attribute TB_HEIGHT_RELIABLE.
        /// </summary>
        public const string ATTRIBUTE_TB_HEIGHT_RELIABLE = "TB_HEIGHT_RELIABLE";

        /// <summary>
        /// The name of the attribute TB_POINTNUMBER.
        /// </summary>
        public const string ATTRIBUTE_TB_POINTNUMBER = "TB_POINTNUMBER";

        /// <summary>
        /// The name of the attribute TB_POSITION_RELIABLE.
        /// </summary>
        public const string ATTRIBUTE_TB_POSITION_RELIABLE = "TB_POSITION_RELIABLE";

        /// <summary>
        /// The name of the attribute TB_RELIABILITY_HEIGHT.
        /// </summary>
        public const string ATTRIBUTE_TB_RELIABILITY_HEIGHT = "TB_RELIABILITY_HEIGHT";

        /// <summary>
        /// The name of the attribute TB_RELIABILITY_POSITION.
        /// </summary>
        public const string ATTRIBUTE_TB_RELIABILITY_POSITION = "TB_RELIABILITY_POSITION";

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
        [AttributeValidationRule("LM_HE_INDIV_POINT", "FID_AD_MUTPERIMETER")]
        public long? AdMutperimeterFID
        {
            get
            {
                // A stored NULL is turned into a null long? here, so callers can tell "no parent
                // perimeter" apart from a real FID value.
                Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                return attribute.IsDBNull ? null : (long?) attribute.ValueLong;
            }

            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                // The nullable value is handed to the attribute as it is, so assigning null is how
                // the link to the change perimeter is cleared.
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Get or set the ID of the HeightClass.
        /// </summary>
        [FeatureAttribute("ID_HEIGHT_CLASS")]
        [AttributeValidationRule("LM_HE_INDIV_POINT", "ID_HEIGHT_CLASS")]
        public long? HeightClassID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_HEIGHT_CLASS];
                // The same DB-null check as the other ID getters: an unset height class reads as
                // null, never as a default number.
                return attribute.IsDBNull ? null : (long?) attribute.ValueLong;
            }

            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_HEIGHT_CLASS];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Get or set the ID of the Origin.
        /// </summary>
        [FeatureAttribute("ID_ORIGIN")]
        [AttributeValidationRule("LM_HE_INDIV_POINT", "ID_ORIGIN")]
        public long? OriginID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_ORIGIN];
                return attribute.IsDBNull ? null : (long?) attribute.ValueLong;
            }

            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_ORIGIN];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Get or set the ID of the Quality.
        /// </summary>
        [FeatureAttribute("ID_QUALITY")]
        [AttributeValidationRule("LM_HE_INDIV_POINT", "ID_QUALITY")]
        public long? QualityID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_QUALITY];
                return attribute.IsDBNull ? null : (long?) attribute.ValueLong;
            }

            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_QUALITY];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Get or set the TBAccuracyHeight.
        /// </summary>
        [FeatureAttribute("TB_ACCURACY_HEIGHT")]
        [AttributeValidationRule("LM_HE_INDIV_POINT", "TB_ACCURACY_HEIGHT")]
        public double? TBAccuracyHeight
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_HEIGHT];
                // Accuracy and reliability values are doubles; a NULL column reads back as null
                // rather than as 0.0, so "not measured" and a measured zero stay distinct.
                return attribute.IsDBNull ? null : (double?) attribute.ValueDouble;
            }

            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_HEIGHT];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Get or set the TBAccuracyPosition.
        /// </summary>
        [FeatureAttribute("TB_ACCURACY_POSITION")]
        [AttributeValidationRule("LM_HE_INDIV_POINT", "TB_ACCURACY_POSITION")]
        public double? TBAccuracyPosition
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_POSITION];
                return attribute.IsDBNull ? null : (double?) attribute.ValueDouble;
            }

            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_POSITION];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Get or set the TBHeightReliable.
        /// </summary>
        [FeatureAttribute("TB_HEIGHT_RELIABLE")]
        [AttributeValidationRule("LM_HE_INDIV_POINT", "TB_HEIGHT_RELIABLE")]
        public double? TBHeightReliable
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_HEIGHT_RELIABLE];
                return attribute.IsDBNull ? null : (double?) attribute.ValueDouble;
            }

            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_TB_HEIGHT_RELIABLE];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Get or set the TBPointnumber.
        /// </summary>
        [FeatureAttribute("TB_POINTNUMBER")]
        [AttributeValidationRule("LM_HE_INDIV_POINT", "TB_POINTNUMBER")]
        public string TBPointnumber
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_POINTNUMBER];
                // The point number is text, so a value such as "12a" is kept exactly as stored,
                // and a NULL column gives null.
                return attribute.IsDBNull ? null : attribute.ValueString;
            }

            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_TB_POINTNUMBER];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Get or set the TBPositionReliable.
        /// </summary>
        [FeatureAttribute("TB_POSITION_RELIABLE")]
        [AttributeValidationRule("LM_HE_INDIV_POINT", "TB_POSITION_RELIABLE")]
        public double? TBPositionReliable
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_POSITION_RELIABLE];
                return attribute.IsDBNull ? null : (double?) attribute.ValueDouble;
            }

            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_TB_POSITION_RELIABLE];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Get or set the TBReliabilityHeight.
        /// </summary>
        [FeatureAttribute("TB_RELIABILITY_HEIGHT")]
        [AttributeValidationRule("LM_HE_INDIV_POINT", "TB_RELIABILITY_HEIGHT")]
        public double? TBReliabilityHeight
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_HEIGHT];
                return attribute.IsDBNull ? null : (double?) attribute.ValueDouble;
            }

            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_HEIGHT];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Get or set the TBReliabilityPosition.
        /// </summary>
        [FeatureAttribute("TB_RELIABILITY_POSITION")]
        [AttributeValidationRule("LM_HE_INDIV_POINT", "TB_RELIABILITY_POSITION")]
        public double? TBReliabilityPosition
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_POSITION];
                return attribute.IsDBNull ? null : (double?) attribute.ValueDouble;
            }

            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_POSITION];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Get or set the UFID.
        /// </summary>
        [FeatureAttribute("UFID")]
        [AttributeValidationRule("LM_HE_INDIV_POINT", "UFID")]
        public long? UFID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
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
            // Without a stored perimeter FID there is nothing to fetch, so no lookup is made. The
            // cast below depends on this check, because casting a null long? throws
            // InvalidOperationException.
            if (AdMutperimeterFID == null)
                return null;

            // The perimeter is looked up by its FID in LM_AD_MUTPERIMETER on the same connection
            // that holds this point.
            return Get<AdMutperimeter>(Connection, "LM_AD_MUTPERIMETER", (long)AdMutperimeterFID);
        }
        
        /// <summary>
        /// Returns the HeIndivPointLabels related to this intance through
        /// the HeIndivPointTbl relation.
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_HE_INDIV_POINT_TBL", "FID_PARENT", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<HeIndivPointLabel> GetHeIndivPointLabels()
        {
            // Labels are the rows of LM_HE_INDIV_POINT_TBL whose FID_PARENT equals this point's
            // FID; one point can have any number of labels, including none.
            var result = Get<HeIndivPointLabel, FeatureItemCollection<HeIndivPointLabel>>(Connection, "LM_HE_INDIV_POINT_TBL", "FID_PARENT", FID);
            return result;
        }
        
        #endregion // NavigationProperties

        /// <summary>
        /// Validates the FeatureClass of the passed Feature.
        /// </summary>
        /// <param name="featureClass"></param>
        /// <returns>true if featureClass is valid</returns>
        protected override bool IsValidFeatureClass(Autodesk.Map.IM.Data.FeatureClass featureClass)
        {
            // A null class is rejected with false rather than an exception, so the caller decides
            // how to react.
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }
 
            // The IsDebugEnabled check skips building the formatted message when debug logging is
            // off.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }

            // The name is compared case-insensitively with the invariant culture, so
            // "lm_he_indiv_point" also counts as a match.
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, System.StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Validates the FeatureClass of the passed Feature.
        /// </summary>
        /// <param name="feature"></param>
        /// <returns>bool</returns>
        public static bool IsValidFeature(Autodesk.Map.IM.Data.Feature feature)
        {
            // A null feature gives false, the same as in IsValidFeatureClass, so this can be used
            // as a plain type test.
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }
 
            if (Log.IsDebugEnabled)
            {
                // This logs the FeatureClass object itself, so the text shown is whatever that
                // object's ToString returns.
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }

            // Only the class name decides validity; the geometry and the attribute values are not
            // looked at.
            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, System.StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Create a new HeIndivPoint instance.
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static HeIndivPoint CreateNew(Autodesk.Map.IM.Data.TBConnection connection)
        {
            // The connection is checked first so that a missing argument shows up as
            // ArgumentNullException and not as a later null dereference.
            if (connection == null)
                throw new System.ArgumentNullException("connection");

            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A database without this class gives a named exception here instead of a null
            // wrapper.
            if (featureClass == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            // The new feature comes from this class on this connection, so the wrapper below
            // always gets a feature of the expected class.
            var feature = featureClass.CreateFeature();

            return new HeIndivPoint(feature);
        }

        /// <summary>
        /// Get a HeIndivPoint instance.
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="fid"></param>
        /// <returns></returns>
        public static HeIndivPoint Get(Autodesk.Map.IM.Data.TBConnection connection, long fid)
        {
            // Unlike CreateNew, this method does not check the connection or the class lookup.
            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var feature = featureClass.GetFeature(fid);
           
            // An FID with no matching feature gives null, not an exception.
            if (feature == null)
                return null;

            return new HeIndivPoint(feature);
        }

        /// <summary>
        /// Get a collection of HeIndivPoint instances.
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="fids"></param>
        /// <returns></returns>
        public static FeatureItemCollection<HeIndivPoint> Get(Autodesk.Map.IM.Data.TBConnection connection, long[] fids)
        {
            // All requested FIDs are fetched from LM_HE_INDIV_POINT in one call through the shared
            // generic helper.
            return Get<HeIndivPoint, FeatureItemCollection<HeIndivPoint>>(connection, FEATURE_CLASS_NAME, fids);
        }

        #region logger

        /// <summary>
        /// There is one logger per type, so the debug output of this class can be switched on by
        /// itself.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(HeIndivPoint));

        #endregion // logger
    }
}
