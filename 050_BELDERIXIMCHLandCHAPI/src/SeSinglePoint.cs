/*
 * Wraps one feature of the class LM_SE_SINGLE_POINT and exposes each of its attributes as a typed,
 * nullable property that reads and writes the underlying Feature.Attributes entry on every access,
 * so the wrapper keeps no state of its own beyond the inherited feature. Two parent lookups follow
 * the foreign-key FID attributes to an AdMutperimeter and an NdNumberDomain, and a child lookup
 * collects the SeSinglePointLabel rows whose FID_PARENT equals this point's FID. Static members
 * build wrappers either from a newly created feature (CreateNew) or from features read by FID
 * (Get), and the validation methods accept a feature or feature class only when its name matches
 * FEATURE_CLASS_NAME without regard to case.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// Normaler Messpunkt.
    /// </summary>
    [FeatureItemAttribute(FEATURE_CLASS_NAME)]
    public class SeSinglePoint : PointFeatureItem
    {
        /// <summary>
        /// Featureklassen-Name.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_SE_SINGLE_POINT"; 
        
        /// <summary>
        /// Attribut-Name: "EXACTLY_DEFINED".
        /// </summary>
        public const string ATTRIBUTE_EXACTLY_DEFINED = "EXACTLY_DEFINED";

        /// <summary>
        /// Attribut-Name: "FID_AD_MUTPERIMETER".
        /// </summary>
        public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";

        /// <summary>
        /// Attribut-Name: "FID_IDENTND".
        /// </summary>
        public const string ATTRIBUTE_FID_IDENTND = "FID_IDENTND";

        /// <summary>
        /// Attribut-Name: "ID_ORIGIN".
        /// </summary>
        public const string ATTRIBUTE_ID_ORIGIN = "ID_ORIGIN";

        /// <summary>
        /// Attribut-Name: "ID_TYPE".
        /// </summary>
        public const string ATTRIBUTE_ID_TYPE = "ID_TYPE";

        /// <summary>
        /// Attribut-Name: "TB_ACCURACY_HEIGHT".
        /// </summary>
        public const string ATTRIBUTE_TB_ACCURACY_HEIGHT = "TB_ACCURACY_HEIGHT";

        /// <summary>
        /// Attribut-Name: "TB_ACCURACY_POSITION".
        /// </summary>
        public const string ATTRIBUTE_TB_ACCURACY_POSITION = "TB_ACCURACY_POSITION";

        /// <summary>
        /// Attribut-Name: "TB_HEIGHT_RELIABLE".
        /// </summary>
        public const string ATTRIBUTE_TB_HEIGHT_RELIABLE = "TB_HEIGHT_RELIABLE";

        /// <summary>
        /// Attribut-Name: "TB_POINTNUMBER".
        /// </summary>
        public const string ATTRIBUTE_TB_POINTNUMBER = "TB_POINTNUMBER";

        /// <summary>
        /// Attribut-Name: "TB_POSITION_RELIABLE".
        /// </summary>
        public const string ATTRIBUTE_TB_POSITION_RELIABLE = "TB_POSITION_RELIABLE";

        /// <summary>
        /// Attribut-Name: "TB_RELIABILITY_HEIGHT".
        /// </summary>
        public const string ATTRIBUTE_TB_RELIABILITY_HEIGHT = "TB_RELIABILITY_HEIGHT";

        /// <summary>
        /// Attribut-Name: "TB_RELIABILITY_POSITION".
        /// </summary>
        public const string ATTRIBUTE_TB_RELIABILITY_POSITION = "TB_RELIABILITY_POSITION";

        /// <summary>
        /// Attribut-Name: "UFID".
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";



        /// <summary>
        /// Konstruktor der internen Klasse.
        /// </summary>
        /// <param name="feature">Das Feature.</param>
        public SeSinglePoint(Feature feature)
            : base(feature)
        {
        }


        #region Attribut-Properties

        /// <summary>
        /// Attribut "EXACTLY_DEFINED".
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_EXACTLY_DEFINED)]
        [AttributeValidationRule(FEATURE_CLASS_NAME,ATTRIBUTE_EXACTLY_DEFINED)]
        public double? ExactlyDefined
        {
            // Every attribute getter in this class follows the same pattern: fetch the attribute
            // by name, test IsDBNull first and only then read the typed value, so a database NULL
            // becomes a C# null instead of going through the typed accessor.
            get 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_EXACTLY_DEFINED];

                // Worked case: a stored value of 1 returns 1.0; a NULL column returns null and
                // ValueDouble is never called.
                return attribute.IsDBNull ? (double?)null : attribute.ValueDouble;
            }
            // Setters write straight through to the feature attribute with no checks or conversion
            // here; any rule on allowed values comes from the validation framework tied to the
            // AttributeValidationRule declared above.
            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_EXACTLY_DEFINED];

                // When value has no content, the boxed nullable is a null reference, so assigning
                // null hands null to the attribute; a set value is boxed as a plain double.
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Attribut "FID_AD_MUTPERIMETER".
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_AD_MUTPERIMETER)]
        [AttributeValidationRule(FEATURE_CLASS_NAME,ATTRIBUTE_FID_AD_MUTPERIMETER)]
        public long? AdMutperimeterFID
        {
            // Holds the FID of the parent row in LM_AD_MUTPERIMETER; GetAdMutperimeter reads this
            // property to decide whether a lookup is needed at all.
            get 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];

                // Integer key attributes are read through ValueLong, so callers get a long? that
                // is null when no parent is referenced.
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }
            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];

                attribute.Value = value;
            }
        }

        /// <summary>
        /// Attribut "FID_IDENTND".
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_IDENTND)]
        [AttributeValidationRule(FEATURE_CLASS_NAME,ATTRIBUTE_FID_IDENTND)]
        public long? IdentndFID
        {
            get
            {
                var attribute = Feature.Attributes[ATTRIBUTE_FID_IDENTND];

                // Read by GetNdNumberDomain; null here means the point belongs to no number domain
                // and the lookup returns null.
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }
            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
                
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Attribut "ID_ORIGIN".
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_ORIGIN)]
        [AttributeValidationRule(FEATURE_CLASS_NAME,ATTRIBUTE_ID_ORIGIN)]
        public long? OriginID
        {
            get 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_ORIGIN];

                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }
            set 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_ORIGIN];

                attribute.Value = value;
            }
        }

        /// <summary>
        /// Attribut "ID_TYPE".
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_TYPE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME,ATTRIBUTE_ID_TYPE)]
        public long? TypeID
        {
            get
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_TYPE];

                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }
            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_TYPE];

                attribute.Value = value;
            }
        }

        /// <summary>
        /// Attribut "TB_ACCURACY_HEIGHT".
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_TB_ACCURACY_HEIGHT)]
        [AttributeValidationRule(FEATURE_CLASS_NAME,ATTRIBUTE_TB_ACCURACY_HEIGHT)]
        public double? TBAccuracyHeight
        {
            get 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_HEIGHT];

                return attribute.IsDBNull ? (double?)null : attribute.ValueDouble;
            }
            set 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_HEIGHT];

                attribute.Value = value;
            }
        }

        /// <summary>
        /// Attribut "TB_ACCURACY_POSITION".
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_TB_ACCURACY_POSITION)]
        [AttributeValidationRule(FEATURE_CLASS_NAME,ATTRIBUTE_TB_ACCURACY_POSITION)]
        public double? TBAccuracyPosition
        {
            get 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_POSITION];

                return attribute.IsDBNull ? (double?)null : attribute.ValueDouble;
            }
            set 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_POSITION];

                attribute.Value = value;
            }
        }

        /// <summary>
        /// Attribut "TB_HEIGHT_RELIABLE".
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_TB_HEIGHT_RELIABLE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME,ATTRIBUTE_TB_HEIGHT_RELIABLE)]
        public double? TBHeightReliable
        {
            get 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_TB_HEIGHT_RELIABLE];

                return attribute.IsDBNull ? (double?)null : attribute.ValueDouble;
            }
            set 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_TB_HEIGHT_RELIABLE];
                
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Attribut "TB_POINTNUMBER".
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_TB_POINTNUMBER)]
        [AttributeValidationRule(FEATURE_CLASS_NAME,ATTRIBUTE_TB_POINTNUMBER)]
        public string TBPointnumber
        {
            get 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_TB_POINTNUMBER];
            
                // The text attribute is the only reference-typed property here, so no cast to a
                // nullable is needed: a NULL column yields null, otherwise ValueString.
                return attribute.IsDBNull ? null : attribute.ValueString;
            }
            set 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_TB_POINTNUMBER];

                attribute.Value = value;
            }
        }

        /// <summary>
        /// Attribut "TB_POSITION_RELIABLE".
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_TB_POSITION_RELIABLE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME,ATTRIBUTE_TB_POSITION_RELIABLE)]
        public double? TBPositionReliable
        {
            get 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_TB_POSITION_RELIABLE];

                return attribute.IsDBNull ? (double?)null : attribute.ValueDouble;
            }
            set 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_TB_POSITION_RELIABLE];

                attribute.Value = value;
            }
        }

        /// <summary>
        /// Attribut "TB_RELIABILITY_HEIGHT".
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_TB_RELIABILITY_HEIGHT)]
        [AttributeValidationRule(FEATURE_CLASS_NAME,ATTRIBUTE_TB_RELIABILITY_HEIGHT)]
        public double? TBReliabilityHeight
        {
            get 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_HEIGHT];

                return attribute.IsDBNull ? (double?)null : attribute.ValueDouble;
            }
            set 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_HEIGHT];

                attribute.Value = value;
            }
        }

        /// <summary>
        /// Attribut "TB_RELIABILITY_POSITION".
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_TB_RELIABILITY_POSITION)]
        [AttributeValidationRule(FEATURE_CLASS_NAME,ATTRIBUTE_TB_RELIABILITY_POSITION)]
        public double? TBReliabilityPosition
        {
            get 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_POSITION];

                return attribute.IsDBNull ? (double?)null : attribute.ValueDouble;
            }
            set 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_POSITION];

                attribute.Value = value;
            }
        }

        /// <summary>
        /// Attribut "UFID".
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME,ATTRIBUTE_UFID)]
        public long? Ufid
        {
            get 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_UFID];

                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }
            set 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_UFID];

                attribute.Value = value;
            }
        }

        #endregion

        #region Relationen

        /// <summary>
        /// Referenzierten Parent lesen.
        /// </summary>
        [ParentRelation("LM_AD_MUTPERIMETER", "FID", "FID_AD_MUTPERIMETER")]
        public AdMutperimeter GetAdMutperimeter()
        {
            // Without a stored foreign key there is no parent to find, so the method returns null
            // before any query reaches the connection.
            if (!AdMutperimeterFID.HasValue)
            {
                return null;
            }

            // Uses the inherited generic Get with the parent table name and the key value,
            // matching the ParentRelation declared on this method (parent key FID, local key
            // FID_AD_MUTPERIMETER).
            return Get<AdMutperimeter>(Connection, "LM_AD_MUTPERIMETER", AdMutperimeterFID.Value);
        }

        /// <summary>
        /// Referenzierten Parent lesen.
        /// </summary>
        [ParentRelation("LM_ND_NUMBER_DOMAIN", "FID", "FID_IDENTND")]
        public NdNumberDomain GetNdNumberDomain()
        {
            // Same short-circuit as GetAdMutperimeter: an empty FID_IDENTND gives null without
            // touching the database.
            if (!IdentndFID.HasValue)
            {
                return null;
            }

            // The parent table named here, LM_ND_NUMBER_DOMAIN, must agree with the ParentRelation
            // attribute above; changing one without the other leaves the declared relation and the
            // actual query out of step.
            return Get<NdNumberDomain>(Connection, "LM_ND_NUMBER_DOMAIN", IdentndFID.Value);
        }

        /// <summary>
        /// Liefert alle zugehörigen SeSinglePointLabel.
        /// </summary>
        /// <returns>Ergebnisliste.</returns>
        [ChildRelation("LM_SE_SINGLE_POINT_TBL", "FID_PARENT", "FID", RelationType.Strong)]
        public FeatureItemCollection<SeSinglePointLabel> GetSeSinglePointLabels()
        {
            // Implementation für 1:n Relation

            var collection = Get<SeSinglePointLabel, FeatureItemCollection<SeSinglePointLabel>>(this.Connection, "LM_SE_SINGLE_POINT_TBL", "FID_PARENT", this.FID);

            // The collection holds every label row whose FID_PARENT equals this point's FID; the
            // table name matches SeSinglePointLabel.FEATURE_CLASS_NAME, which is how the child
            // type and the query line up.
            return collection;
        }
        #endregion


        #region Validation

        /// <summary>
        /// Validiert die Featureklasse.
        /// </summary>
        /// <param name="featureClass">Die Featureklasse.</param>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null class is reported as invalid and logged at debug level instead of throwing,
            // so callers only ever see true or false.
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            // The IsDebugEnabled guard skips building the formatted message when debug logging is
            // off.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }

            // Comparison ignores case under the invariant culture, so a class named
            // "lm_se_single_point" is accepted just like "LM_SE_SINGLE_POINT".
            return string.Equals(
                FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Validiert das Feature.
        /// </summary>
        /// <param name="feature">Das Feature.</param>
        public static bool IsValidFeature(Feature feature)
        {
            // Static counterpart of IsValidFeatureClass that lets callers test a raw Feature
            // before wrapping it; a null feature yields false.
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
            {
                // Logs the feature class object itself rather than its Name, so the text shown
                // depends on that object's string form.
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }

            // The feature's class must be present, since its Name is read directly; the match rule
            // is the same case-insensitive comparison as above.
            return string.Equals(
                FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion
                
        #region Static Members

        /// <summary>
        /// Erstellt ein neues Feature der Featureklasse "Messpunkt".
        /// </summary>
        /// <param name="connection">Die Connection.</param>
        /// <exception cref="System.ArgumentNullException">Wenn connection null ist.</exception>
        /// <exception cref="FeatureClassNotFoundException">Wenn die Featureklasse nicht gefunden wurde.</exception>
        /// <returns>Das neue Feature.</returns>
        public static SeSinglePoint CreateNew(TBConnection connection)
        {
            // The connection check comes first so a null argument fails with ArgumentNullException
            // before any feature class lookup is tried.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            // The class is looked up by FEATURE_CLASS_NAME in the connection's feature class
            // collection; a null result is turned into FeatureClassNotFoundException below rather
            // than surfacing later as a null dereference.
            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];

            if(featureClass == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }

            // The feature comes from the class's own CreateFeature, so the returned wrapper is
            // always bound to LM_SE_SINGLE_POINT.
            Feature feature = featureClass.CreateFeature();

            return new SeSinglePoint(feature);
        }

        /// <summary>
        /// Lesen "Messpunkt" anhand Fid.
        /// </summary>
        /// <param name="connection">Die Connection.</param>
        /// <param name="fid">Die FID.</param>
        /// <returns>Ergebnisfeature oder null.</returns>
        public static SeSinglePoint Get(TBConnection connection, long fid)
        {
            // The connection and the looked-up feature class are both used without a check here,
            // so callers must pass a live connection that knows this feature class.
            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];

            var feature = featureClass.GetFeature(fid);

            // A null result from GetFeature is passed on as null instead of being wrapped, which
            // is what callers test for to tell "not found" from a loaded point.
            if(feature == null)
            { 
                return null;
            }

            return new SeSinglePoint(feature);
        }

        /// <summary>
        /// Lesen mehrere Feature "Messpunkt" anhand einer Menge von Fids.
        /// </summary>
        /// <param name="connection">Die Connection.</param>
        /// <param name="fids">Die FIDs.</param>
        /// <returns>Ergebnisfeature-Liste.</returns>
        public static FeatureItemCollection<SeSinglePoint> Get(TBConnection connection, long[] fids)
        {
            // Delegates to the inherited generic Get with this class name and the FID array; how
            // an empty array, duplicates or unknown FIDs are treated is decided by that base
            // method.
            var collection = Get<SeSinglePoint, FeatureItemCollection<SeSinglePoint>>(connection, FEATURE_CLASS_NAME, fids);

            return collection;
        }

        #endregion

        #region Trace members

        /// <summary>
        /// Tracing
        /// </summary>
        private static readonly log4net.ILog Log =
            log4net.LogManager.GetLogger(typeof(SeSinglePoint));

        #endregion
    }
}
