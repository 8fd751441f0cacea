/*
 * Wraps one feature of the LM_LO_LOCATION_NAME class as a typed object: each property reads and
 * writes one named attribute of the underlying Feature, and a database null comes back as a C#
 * null. The record points up to a LoLocation through FID_LO_LOCATION. It reaches down to
 * LoLocationNameLabel rows whose FID_PARENT holds this record's FID. Static members create a
 * feature, load one or several by FID, and test whether a feature or feature class belongs here by
 * comparing names without regard to case.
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
    [FeatureItem("LM_LO_LOCATION_NAME")]
    public class LoLocationName : FeatureItem
    {
        /// <summary>
        /// CreateNew and both Get overloads use this name to look up the feature class on the
        /// connection, and both validators compare against it.
        /// </summary>
        public const String FEATURE_CLASS_NAME = "LM_LO_LOCATION_NAME";

        /// <summary>
        /// Each property below uses one of these names for its attribute lookup and for its
        /// validation rule, so renaming a column means changing only the constant.
        /// </summary>
        public const String ATTRIBUTE_FID_LO_LOCATION = "FID_LO_LOCATION";
        public const String ATTRIBUTE_ID_LANGUAGE = "ID_LANGUAGE";
        public const String ATTRIBUTE_INDEX_NAME = "INDEX_NAME";
        public const String ATTRIBUTE_LOCATION_NAME = "LOCATION_NAME";
        public const String ATTRIBUTE_SHORT_NAME = "SHORT_NAME";
        public const String ATTRIBUTE_UFID = "UFID";

        /// <summary> Initializes a new instance of the <see cref="LoLocationName" /> class. </summary>
        public LoLocationName(Feature feature) : base(feature) { }

        /// <summary>
        /// Foreign key to the parent LM_LO_LOCATION row, which GetLoLocation follows.
        /// </summary>
        [FeatureAttribute("FID_LO_LOCATION")]
        [AttributeValidationRule("LM_LO_LOCATION_NAME", ATTRIBUTE_FID_LO_LOCATION)]
        public Int64? LoLocationFID
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_FID_LO_LOCATION];
                // Testing IsDBNull first keeps an empty column apart from a stored zero: an empty
                // column yields null, while a stored 0 yields 0.
                if (a.IsDBNull) return null;
                return a.ValueLong;
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_FID_LO_LOCATION];
                // The nullable value is handed over unchanged, so assigning null passes null to
                // the attribute rather than a default such as 0.
                a.Value = value;
            }
        }

        [FeatureAttribute("ID_LANGUAGE")]
        [AttributeValidationRule("LM_LO_LOCATION_NAME", ATTRIBUTE_ID_LANGUAGE)]
        public Int64? LanguageID
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_ID_LANGUAGE];
                if (a.IsDBNull) return null;
                return a.ValueLong;
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_ID_LANGUAGE];
                a.Value = value;
            }
        }

        [FeatureAttribute("INDEX_NAME")]
        [AttributeValidationRule("LM_LO_LOCATION_NAME", ATTRIBUTE_INDEX_NAME)]
        public String IndexName
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_INDEX_NAME];
                // Unlike the numeric properties this returns a string, but an empty column still
                // comes back as null, not as an empty string.
                if (a.IsDBNull) return null;
                return a.ValueString;
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_INDEX_NAME];
                a.Value = value;
            }
        }

        [FeatureAttribute("LOCATION_NAME")]
        [AttributeValidationRule("LM_LO_LOCATION_NAME", ATTRIBUTE_LOCATION_NAME)]
        public String LocationName
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_LOCATION_NAME];
                if (a.IsDBNull) return null;
                return a.ValueString;
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_LOCATION_NAME];
                a.Value = value;
            }
        }

        [FeatureAttribute("SHORT_NAME")]
        [AttributeValidationRule("LM_LO_LOCATION_NAME", ATTRIBUTE_SHORT_NAME)]
        public String ShortName
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_SHORT_NAME];
                if (a.IsDBNull) return null;
                return a.ValueString;
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_SHORT_NAME];
                a.Value = value;
            }
        }

        [FeatureAttribute("UFID")]
        [AttributeValidationRule("LM_LO_LOCATION_NAME", ATTRIBUTE_UFID)]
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
        /// The relation attribute pairs LM_LO_LOCATION.FID with this record's FID_LO_LOCATION.
        /// </summary>
        [ParentRelation("LM_LO_LOCATION", "FID", "FID_LO_LOCATION")]
        public LoLocation GetLoLocation()
        {
            // Without a key there is no parent, so null is returned and the connection is not
            // queried.
            if (!LoLocationFID.HasValue) return null;

            return Get<LoLocation>(Connection, "LM_LO_LOCATION", LoLocationFID.Value);
        }

        /// <summary>
        /// Loads every label row whose FID_PARENT equals this record's FID through the base class's
        /// generic query helper, and the relation is declared Dependent.
        /// </summary>
        [ChildRelation("LM_LO_LOCATION_NAME_TBL", "FID_PARENT", "FID", Autodesk.Map.IM.Modules.Common.API.RelationType.Dependent)]
        public FeatureItemCollection<LoLocationNameLabel> GetLoLocationNameLabels()
        {
            FeatureItemCollection<LoLocationNameLabel> features = Get<LoLocationNameLabel, FeatureItemCollection<LoLocationNameLabel>>(Connection, "LM_LO_LOCATION_NAME_TBL", "FID_PARENT", this.FID);
            
            return features;
        }
        
        /// <summary> Validates a FeatureClass. </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null class is logged and answered with false instead of an exception.
            if (featureClass == null) { Log.Debug("argument is null"); return false; }
            if (Log.IsDebugEnabled) { Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name); }

            // The comparison ignores case, so a class named lm_lo_location_name is accepted as
            // well.
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary> Validates a Feature. </summary>
        public static bool IsValidFeature(Feature feature)
        {
            // Static counterpart of IsValidFeatureClass, for checking a raw Feature before it is
            // wrapped.
            if (feature == null) { Log.Debug("argument is null"); return false; }
            if (Log.IsDebugEnabled) { Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass); }

            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        public static LoLocationName CreateNew(TBConnection connection)
        {
            // Fails at once on a null connection, and on a connection whose schema has no class of
            // this name, instead of returning null.
            if (connection == null) { throw new ArgumentNullException("connection"); }

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null) { throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME); }

            // The feature is created by its own class and wrapped directly; its attributes are set
            // afterwards through the properties.
            Feature feature = fc.CreateFeature();

            return new LoLocationName(feature);
        }

        public static LoLocationName Get(TBConnection connection, long fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature f = fc.GetFeature(fid);

            // An FID with no matching feature yields null rather than an exception.
            if (f == null) { return null; }
            return new LoLocationName(f);
        }

        public static FeatureItemCollection<LoLocationName> Get(TBConnection connection, long[] fids)
        {
            // Bulk lookup, delegated to the base class's generic helper together with this class's
            // name.
            return Get<LoLocationName, FeatureItemCollection<LoLocationName>>(connection, FEATURE_CLASS_NAME, fids);
        }

        /// <summary>
        /// One static logger serves both the instance validator and the static validator.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(LoLocationName));
    }
}
