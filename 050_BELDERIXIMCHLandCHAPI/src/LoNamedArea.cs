/*
 * Wraps one polygon feature of LM_LO_NAMED_AREA that points to a LoLocation through
 * FID_LO_LOCATION. Its two nullable long properties read and write attributes of the underlying
 * Feature and return null for database nulls. GetLoLocation turns the key into the parent object.
 * Static members create, load and validate features, comparing the class name without regard to
 * case.
 */
using System;

using log4net;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;

using Autodesk.Map.IM.Modules.Common;
using Autodesk.Map.IM.Modules.Common.API;

using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
    [FeatureItem("LM_LO_NAMED_AREA")]
    public class LoNamedArea : PolygonFeatureItem
    {
        public const String FEATURE_CLASS_NAME = "LM_LO_NAMED_AREA";

        /// <summary>
        /// Attribute names used both for the lookup in each property and for that property's
        /// validation rule.
        /// </summary>
        public const String ATTRIBUTE_FID_LO_LOCATION = "FID_LO_LOCATION";
        public const String ATTRIBUTE_UFID = "UFID";

        /// <summary> Initializes a new instance of the <see cref="LoNamedArea" /> class. </summary>
        public LoNamedArea(Feature feature) : base(feature) { }

        [FeatureAttribute("FID_LO_LOCATION")]
        [AttributeValidationRule("LM_LO_NAMED_AREA", ATTRIBUTE_FID_LO_LOCATION)]
        public Int64? LoLocationFID
        {
            get
            {
                // Testing IsDBNull first keeps an empty key apart from a stored 0.
                Attribute a = Feature.Attributes[ATTRIBUTE_FID_LO_LOCATION];
                if (a.IsDBNull) return null;
                return a.ValueLong;
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_FID_LO_LOCATION];
                // Null is passed straight to the attribute, so assigning null is how the link to a
                // location is removed.
                a.Value = value;
            }
        }

        [FeatureAttribute("UFID")]
        [AttributeValidationRule("LM_LO_NAMED_AREA", ATTRIBUTE_UFID)]
        public Int64? UFID
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
                if (a.IsDBNull) return null;
                return a.ValueLong;
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
                a.Value = value;
            }
        }

        /// <summary>
        /// The relation attribute pairs LM_LO_LOCATION.FID with this area's FID_LO_LOCATION.
        /// </summary>
        [ParentRelation("LM_LO_LOCATION", "FID", "FID_LO_LOCATION")]
        public LoLocation GetLoLocation()
        {
            // An area without a location key returns null and issues no query.
            if (!LoLocationFID.HasValue) return null;

            return Get<LoLocation>(this.Connection, "LM_LO_LOCATION", LoLocationFID.Value);
        }
        
        /// <summary> Validates a FeatureClass. </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null class is logged and answered with false.
            if (featureClass == null) { Log.Debug("argument is null"); return false; }
            if (Log.IsDebugEnabled) { Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name); }

            // The name is compared without regard to case, so lm_lo_named_area is accepted too.
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary> Validates a Feature. </summary>
        public static bool IsValidFeature(Feature feature)
        {
            if (feature == null) { Log.Debug("argument is null"); return false; }
            if (Log.IsDebugEnabled) { Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass); }

            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        public static LoNamedArea CreateNew(TBConnection connection)
        {
            // Throws on a null connection or when the connection lacks this class, instead of
            // returning null.
            if (connection == null) { throw new ArgumentNullException("connection"); }

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null) { throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME); }

            Feature feature = fc.CreateFeature();

            return new LoNamedArea(feature);
        }

        public static LoNamedArea Get(TBConnection connection, long fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature f = fc.GetFeature(fid);

            // An FID with no matching feature returns null.
            if (f == null) { return null; }
            return new LoNamedArea(f);
        }

        public static FeatureItemCollection<LoNamedArea> Get(TBConnection connection, long[] fids)
        {
            // Bulk lookup, delegated to the base helper together with this class's name.
            return Get<LoNamedArea, FeatureItemCollection<LoNamedArea>>(connection, FEATURE_CLASS_NAME, fids);
        }

        private static readonly ILog Log = LogManager.GetLogger(typeof(LoNamedArea));
    }
}
