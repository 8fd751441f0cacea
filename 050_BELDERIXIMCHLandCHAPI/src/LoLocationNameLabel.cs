/*
 * Wraps one feature of the LM_LO_LOCATION_NAME_TBL label class. A LoLocationName finds its labels
 * by matching their FID_PARENT to its own FID. Properties expose the start and end index as
 * nullable doubles, and the font size, text style and UFID as nullable longs. Each of them returns
 * null for a database null. The label owns line features in LM_LO_LOCATION_NAME_TBL_L, which it
 * can load as a collection or only count through a filter on FID_PARENT. Creation, lookup and
 * validation check the class name without regard to case.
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
    [FeatureItem("LM_LO_LOCATION_NAME_TBL")]
    public class LoLocationNameLabel : LabelFeatureItem
    {
        /// <summary>
        /// CreateNew and Get use this name to look up the class on the connection, and both
        /// validators compare against it.
        /// </summary>
        public const String FEATURE_CLASS_NAME = "LM_LO_LOCATION_NAME_TBL";

        public const String ATTRIBUTE_END_INDEX = "END_INDEX";
        public const String ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
        public const String ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
        public const String ATTRIBUTE_START_INDEX = "START_INDEX";
        public const String ATTRIBUTE_UFID = "UFID";

        /// <summary> Initializes a new instance of the <see cref="LoLocationNameLabel" /> class. </summary>
        public LoLocationNameLabel(Feature feature) : base(feature) { }

        /// <summary>
        /// Read through ValueDouble because the column holds a fractional number, and an empty
        /// column gives null rather than 0.0.
        /// </summary>
        [FeatureAttribute("END_INDEX")]
        [AttributeValidationRule("LM_LO_LOCATION_NAME_TBL", ATTRIBUTE_END_INDEX)]
        public Double? EndIndex
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_END_INDEX];
                if (a.IsDBNull) return null;
                return a.ValueDouble;
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_END_INDEX];
                a.Value = value;
            }
        }

        /// <summary>
        /// Key value stored as a nullable long, and null means the column is empty.
        /// </summary>
        [FeatureAttribute("ID_FONTSIZE")]
        [AttributeValidationRule("LM_LO_LOCATION_NAME_TBL", ATTRIBUTE_ID_FONTSIZE)]
        public Int64? FontsizeID
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                if (a.IsDBNull) return null;
                return a.ValueLong;
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                a.Value = value;
            }
        }

        [FeatureAttribute("ID_TEXTSTYLE")]
        [AttributeValidationRule("LM_LO_LOCATION_NAME_TBL", ATTRIBUTE_ID_TEXTSTYLE)]
        public Int64? TextstyleID
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                if (a.IsDBNull) return null;
                return a.ValueLong;
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                a.Value = value;
            }
        }

        /// <summary>
        /// Paired with EndIndex, but the two are read and written independently and no ordering
        /// between them is enforced here.
        /// </summary>
        [FeatureAttribute("START_INDEX")]
        [AttributeValidationRule("LM_LO_LOCATION_NAME_TBL", ATTRIBUTE_START_INDEX)]
        public Double? StartIndex
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_START_INDEX];
                if (a.IsDBNull) return null;
                return a.ValueDouble;
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_START_INDEX];
                a.Value = value;
            }
        }

        [FeatureAttribute("UFID")]
        [AttributeValidationRule("LM_LO_LOCATION_NAME_TBL", ATTRIBUTE_UFID)]
        public Int64? Ufid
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
        /// Loads the dependent line features whose FID_PARENT equals this label's FID.
        /// </summary>
        [ChildRelation("LM_LO_LOCATION_NAME_TBL_L", "FID_PARENT", "FID", Autodesk.Map.IM.Modules.Common.API.RelationType.Dependent)]
        public FeatureItemCollection<LoLocationNameLabelLine> GetLoLocationNameLabelLines()
        {
            FeatureItemCollection<LoLocationNameLabelLine> features = Get<LoLocationNameLabelLine, FeatureItemCollection<LoLocationNameLabelLine>>(Connection, "LM_LO_LOCATION_NAME_TBL_L", "FID_PARENT", this.FID);
            
            return features;
        }
        /// <summary>
        /// Counts the same child rows that GetLoLocationNameLabelLines loads, but the feature class
        /// does the counting, so no features are loaded.
        /// </summary>
        public Int64 GetLoLocationNameLabelLinesCount()
        {
            FeatureClass fc = Connection.FeatureClasses["LM_LO_LOCATION_NAME_TBL_L"];
            // The filter quotes the attribute name and inserts the FID as a number: for FID 42 it
            // reads "FID_PARENT" = 42.
            Int64 count = fc.GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_PARENT", this.FID));
            return count;
        }
        
        /// <summary> Validates a FeatureClass. </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null class is logged at debug level and yields false, not an exception.
            if (featureClass == null) { Log.Debug("argument is null"); return false; }
            if (Log.IsDebugEnabled) { Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name); }

            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary> Validates a Feature. </summary>
        public static bool IsValidFeature(Feature feature)
        {
            if (feature == null) { Log.Debug("argument is null"); return false; }
            if (Log.IsDebugEnabled) { Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass); }

            // Matches regardless of case, so lm_lo_location_name_tbl is accepted too.
            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        public static LoLocationNameLabel CreateNew(TBConnection connection)
        {
            // Throws on a null connection or when the connection has no LM_LO_LOCATION_NAME_TBL
            // class, instead of returning null.
            if (connection == null) { throw new ArgumentNullException("connection"); }

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null) { throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME); }

            Feature feature = fc.CreateFeature();

            return new LoLocationNameLabel(feature);
        }

        public static LoLocationNameLabel Get(TBConnection connection, long fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature f = fc.GetFeature(fid);

            // An FID with no matching feature returns null.
            if (f == null) { return null; }
            return new LoLocationNameLabel(f);
        }

        public static FeatureItemCollection<LoLocationNameLabel> Get(TBConnection connection, long[] fids)
        {
            // Bulk lookup, delegated to the base helper together with this class's name.
            return Get<LoLocationNameLabel, FeatureItemCollection<LoLocationNameLabel>>(connection, FEATURE_CLASS_NAME, fids);
        }

        /// <summary>
        /// Static logger shared by the static validator and the instance validator.
        /// </summary>
        private static ILog Log = LogManager.GetLogger(typeof(LoLocationNameLabel));
    }
}
