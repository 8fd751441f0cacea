/*
 * Wraps a feature of the LM_CO_CONS_POINT point class as a typed object, exposing its point type
 * id, narrative, point number and six accuracy and reliability values as nullable properties that
 * read and write the wrapped feature's attributes on each access. The point also reaches its label
 * features, which live in LM_CO_CONS_POINT_TBL and point back to it through FID_PARENT, and
 * returns them as CoConsPointLabel objects. CreateNew builds a new feature in the point class, the
 * Get overloads fetch existing ones by FID, and the validation members compare class names without
 * regard to case, logging through a static logger shared by every instance.
 */
namespace BELDERIX.IM.CH.LandCH.API
{
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;
    using System;

    /// <summary>
    /// Represents a(n) LM_CO_CONS_POINT Feature.
    /// </summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class CoConsPoint : PointFeatureItem
    {
        /// <summary>
        /// Used by the FeatureItem attribute, by every lookup and by both name checks.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_CO_CONS_POINT";
        /// <summary>
        /// Each attribute constant serves both as the key into the feature's attributes and as the
        /// argument of the property's mapping and validation attributes, so renaming a column means
        /// changing only its constant.
        /// </summary>
        public const string ATTRIBUTE_ID_POINTTYPE = "ID_POINTTYPE";
        public const string ATTRIBUTE_NARRATIVE = "NARRATIVE";
        public const string ATTRIBUTE_TB_ACCURACY_HEIGHT = "TB_ACCURACY_HEIGHT";
        public const string ATTRIBUTE_TB_ACCURACY_POSITION = "TB_ACCURACY_POSITION";
        public const string ATTRIBUTE_TB_HEIGHT_RELIABLE = "TB_HEIGHT_RELIABLE";
        public const string ATTRIBUTE_TB_POINTNUMBER = "TB_POINTNUMBER";
        public const string ATTRIBUTE_TB_POSITION_RELIABLE = "TB_POSITION_RELIABLE";
        public const string ATTRIBUTE_TB_RELIABILITY_HEIGHT = "TB_RELIABILITY_HEIGHT";
        public const string ATTRIBUTE_TB_RELIABILITY_POSITION = "TB_RELIABILITY_POSITION";

        public CoConsPoint(Feature feature)
            : base(feature)
        {
        }

        [FeatureAttribute(ATTRIBUTE_ID_POINTTYPE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_POINTTYPE)]
        public Nullable<long> PointTypeID
        {
            get
            {
                var attr = Feature.Attributes[ATTRIBUTE_ID_POINTTYPE];
                // A database NULL becomes null instead of being read as a long, which keeps an
                // unset type distinct from a stored id.
                if (attr.IsDBNull)
                    return null;
                return attr.ValueLong;
            }
            set
            {
                var attr = Feature.Attributes[ATTRIBUTE_ID_POINTTYPE];
                // The value goes to the attribute as given, null included; the property itself
                // does no range or type check.
                attr.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_NARRATIVE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_NARRATIVE)]
        public String Narrative
        {
            get
            {
                // NULL maps to null here, so an empty but present narrative and a missing one stay
                // distinguishable.
                var attr = Feature.Attributes[ATTRIBUTE_NARRATIVE];
                if (attr.IsDBNull)
                    return null;
                return attr.ValueString;
            }
            set
            {
                var attr = Feature.Attributes[ATTRIBUTE_NARRATIVE];
                attr.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_TB_ACCURACY_HEIGHT)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_ACCURACY_HEIGHT)]
        public Nullable<double> TBAccuracyHeight
        {
            get
            {
                // The six double properties all follow this pattern: NULL gives null and any
                // stored number, 0.0 included, is returned as read by ValueDouble.
                var attr = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_HEIGHT];
                if (attr.IsDBNull)
                    return null;
                return attr.ValueDouble;
            }
            set
            {
                var attr = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_HEIGHT];
                attr.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_TB_ACCURACY_POSITION)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_ACCURACY_POSITION)]
        public Nullable<double> TBAccuracyPosition
        {
            get
            {
                var attr = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_POSITION];
                if (attr.IsDBNull)
                    return null;
                return attr.ValueDouble;
            }
            set
            {
                var attr = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_POSITION];
                attr.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_TB_HEIGHT_RELIABLE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_HEIGHT_RELIABLE)]
        public Nullable<double> TBHeightReliable
        {
            get
            {
                var attr = Feature.Attributes[ATTRIBUTE_TB_HEIGHT_RELIABLE];
                if (attr.IsDBNull)
                    return null;
                return attr.ValueDouble;
            }
            set
            {
                var attr = Feature.Attributes[ATTRIBUTE_TB_HEIGHT_RELIABLE];
                attr.Value = value;
            }
        }

        /// <summary>
        /// The point number is kept as a string, so values with letters or leading zeros pass
        /// through unchanged.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_TB_POINTNUMBER)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_POINTNUMBER)]
        public String TBPointnumber
        {
            get
            {
                var attr = Feature.Attributes[ATTRIBUTE_TB_POINTNUMBER];
                if (attr.IsDBNull)
                    return null;
                return attr.ValueString;
            }
            set
            {
                var attr = Feature.Attributes[ATTRIBUTE_TB_POINTNUMBER];
                attr.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_TB_POSITION_RELIABLE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_POSITION_RELIABLE)]
        public Nullable<double> TBPositionReliable
        {
            get
            {
                var attr = Feature.Attributes[ATTRIBUTE_TB_POSITION_RELIABLE];
                if (attr.IsDBNull)
                    return null;
                return attr.ValueDouble;
            }
            set
            {
                var attr = Feature.Attributes[ATTRIBUTE_TB_POSITION_RELIABLE];
                attr.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_TB_RELIABILITY_HEIGHT)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_RELIABILITY_HEIGHT)]
        public Nullable<double> TBReliabilityHeight
        {
            get
            {
                var attr = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_HEIGHT];
                if (attr.IsDBNull)
                    return null;
                return attr.ValueDouble;
            }
            set
            {
                var attr = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_HEIGHT];
                attr.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_TB_RELIABILITY_POSITION)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_RELIABILITY_POSITION)]
        public Nullable<double> TBReliabilityPosition
        {
            get
            {
                var attr = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_POSITION];
                if (attr.IsDBNull)
                    return null;
                return attr.ValueDouble;
            }
            set
            {
                var attr = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_POSITION];
                attr.Value = value;
            }
        }

        /// <summary>
        /// The relation attribute names the label table, its parent key column FID_PARENT, this
        /// class's key FID and a composition link; the query below must use the same names.
        /// </summary>
        [ChildRelation("LM_CO_CONS_POINT_TBL", "FID_PARENT", "FID", RelationType.Composition)]
        public FeatureItemCollection<CoConsPointLabel> GetCoConsPointLabels()
        {
            // Collects every label whose FID_PARENT equals this point's FID: for a point with FID
            // 42, labels with FID_PARENT 42 are returned. The table name must stay equal to
            // CoConsPointLabel.FEATURE_CLASS_NAME.
            FeatureItemCollection<CoConsPointLabel> coll = FeatureItem.Get<CoConsPointLabel, FeatureItemCollection<CoConsPointLabel>>(this.Connection, "LM_CO_CONS_POINT_TBL", "FID_PARENT", this.FID);
            return coll;
        }

		private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(CoConsPoint));

        /// <summary>
        /// A null class is logged and answered with false; otherwise the name must equal the class
        /// constant ignoring case, so LM_Co_Cons_Point also matches.
        /// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            // The guard keeps the formatted message from being built when debug output is switched
            // off.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }
            return String.Equals(CoConsPoint.FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Hides the inherited static check and applies the same case-insensitive rule to the class
        /// name reached through the given feature.
        /// </summary>
        public static new bool IsValidFeature(Feature feature)
        {
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID,feature.FeatureClass);
            }
            return String.Equals(CoConsPoint.FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Checks the connection first and then that it has a class with this name, throwing
        /// ArgumentNullException or FeatureClassNotFoundException before any feature is created.
        /// </summary>
        public static CoConsPoint CreateNew(TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (featureClass == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            var feature = featureClass.CreateFeature();
            return new CoConsPoint(feature);
        }

        /// <summary>
        /// Looks up the class by name and wraps the feature found for the FID; when no feature has
        /// that FID the result is null.
        /// </summary>
        public static CoConsPoint Get(TBConnection connection, Int64 fid)
        {
            var featureClass = connection.FeatureClasses[CoConsPoint.FEATURE_CLASS_NAME];
            Feature feature = featureClass.GetFeature(fid);
            if (feature == null)
                return null;
            return new CoConsPoint(feature);
        }

        /// <summary>
        /// Passes the class name and all FIDs to the shared FeatureItem.Get helper, which builds
        /// the typed collection.
        /// </summary>
        public static FeatureItemCollection<CoConsPoint> Get(TBConnection connection, Int64[] fids)
        {
            return FeatureItem.Get<CoConsPoint, FeatureItemCollection<CoConsPoint>>(connection, CoConsPoint.FEATURE_CLASS_NAME, fids);
        }
    }
}
