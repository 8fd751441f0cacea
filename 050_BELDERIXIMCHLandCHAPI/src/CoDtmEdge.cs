/*
 * Wraps a feature of the LM_CO_DTM_EDGE line class as a typed object whose line type id, name and
 * narrative are nullable properties read and written straight through the feature's attributes. An
 * edge reaches its label features in LM_CO_DTM_EDGE_TBL through their FID_PARENT column and
 * returns them as CoDtmEdgeLabel objects. CreateNew adds a fresh feature to the class, the Get
 * overloads wrap existing ones found by FID, and the validation members accept a class or feature
 * only when its name matches the constant, regardless of case.
 */
namespace BELDERIX.IM.CH.LandCH.API
{
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;
    using System;

    /// <summary>
    /// Represents a(n) LM_CO_DTM_EDGE Feature.
    /// </summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class CoDtmEdge : LineStringFeatureItem
    {
        /// <summary>
        /// Used by the FeatureItem attribute, by every lookup and by both name checks.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_CO_DTM_EDGE";
        public const string ATTRIBUTE_ID_LINETYPE = "ID_LINETYPE";
        public const string ATTRIBUTE_NAME = "NAME";
        public const string ATTRIBUTE_NARRATIVE = "NARRATIVE";

        public CoDtmEdge(Feature feature)
            : base(feature)
        {
        }

        [FeatureAttribute(ATTRIBUTE_ID_LINETYPE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_LINETYPE)]
        public Nullable<long> LinetypeID
        {
            get
            {
                // A database NULL is returned as null, so an edge without a line type stays
                // distinguishable from a stored id of 0.
                var attr = Feature.Attributes[ATTRIBUTE_ID_LINETYPE];
                if (attr.IsDBNull)
                    return null;
                return attr.ValueLong;
            }
            set
            {
                var attr = Feature.Attributes[ATTRIBUTE_ID_LINETYPE];
                attr.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_NAME)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_NAME)]
        public String Name
        {
            get
            {
                // NULL maps to null, while an empty stored string is returned as it is.
                var attr = Feature.Attributes[ATTRIBUTE_NAME];
                if (attr.IsDBNull)
                    return null;
                return attr.ValueString;
            }
            set
            {
                var attr = Feature.Attributes[ATTRIBUTE_NAME];
                // The value is handed to the attribute unchanged, null included.
                attr.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_NARRATIVE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_NARRATIVE)]
        public String Narrative
        {
            get
            {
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

        /// <summary>
        /// The relation attribute names the label table, its parent key FID_PARENT, this class's
        /// FID and a composition link; the query below must use the same names.
        /// </summary>
        [ChildRelation("LM_CO_DTM_EDGE_TBL", "FID_PARENT", "FID", RelationType.Composition)]
        public FeatureItemCollection<CoDtmEdgeLabel> GetCoDtmEdgeLabels()
        {
            // Returns every label whose FID_PARENT equals this edge's FID: an edge with FID 7
            // yields the labels with FID_PARENT 7.
            FeatureItemCollection<CoDtmEdgeLabel> coll = FeatureItem.Get<CoDtmEdgeLabel, FeatureItemCollection<CoDtmEdgeLabel>>(this.Connection, "LM_CO_DTM_EDGE_TBL", "FID_PARENT", this.FID);
            return coll;
        }

		private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(CoDtmEdge));

        /// <summary>
        /// A null class is logged and rejected with false; otherwise the name must equal
        /// LM_CO_DTM_EDGE ignoring case, so lm_co_dtm_edge passes.
        /// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            // The guard keeps the formatted message from being built when debug logging is off.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }
            return String.Equals(CoDtmEdge.FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Hides the inherited static check and applies the same rule to the class name reached
        /// through the feature.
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
            return String.Equals(CoDtmEdge.FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Validates the connection and the presence of the class, throwing ArgumentNullException
        /// or FeatureClassNotFoundException, before it creates and wraps a new feature.
        /// </summary>
        public static CoDtmEdge CreateNew(TBConnection connection)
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
            return new CoDtmEdge(feature);
        }

        /// <summary>
        /// Wraps the feature found for the FID, or returns null when the class has none with that
        /// FID.
        /// </summary>
        public static CoDtmEdge Get(TBConnection connection, Int64 fid)
        {
            var featureClass = connection.FeatureClasses[CoDtmEdge.FEATURE_CLASS_NAME];
            Feature feature = featureClass.GetFeature(fid);
            if (feature == null)
                return null;
            return new CoDtmEdge(feature);
        }

        /// <summary>
        /// Passes the class name and all FIDs to the shared FeatureItem.Get helper, which builds
        /// the typed collection.
        /// </summary>
        public static FeatureItemCollection<CoDtmEdge> Get(TBConnection connection, Int64[] fids)
        {
            return FeatureItem.Get<CoDtmEdge, FeatureItemCollection<CoDtmEdge>>(connection, CoDtmEdge.FEATURE_CLASS_NAME, fids);
        }
    }
}
