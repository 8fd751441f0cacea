/*
 * Wraps one line-string feature of LM_LO_LOCATION_NAME_TBL_L, the line geometry that belongs to a
 * LoLocationNameLabel. ParentFID holds the owning label's FID, and GetLoLocationNameLabel turns it
 * into the label object. The label finds its lines through the same attribute. Static members
 * create, load and validate features of this class and match its name without regard to case.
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
    [FeatureItem("LM_LO_LOCATION_NAME_TBL_L")]
    public class LoLocationNameLabelLine : LineStringFeatureItem
    {
        public const String FEATURE_CLASS_NAME = "LM_LO_LOCATION_NAME_TBL_L";

        /// <summary>
        /// The attribute that links a line to its label, and the label side filters on the same
        /// name when it loads or counts its lines.
        /// </summary>
        public const String ATTRIBUTE_FID_PARENT = "FID_PARENT";
        public const String ATTRIBUTE_UFID = "UFID";

        /// <summary> Initializes a new instance of the <see cref="LoLocationNameLabelLine" /> class. </summary>
        public LoLocationNameLabelLine(Feature feature) : base(feature) { }

        [FeatureAttribute("FID_PARENT")]
        [AttributeValidationRule("LM_LO_LOCATION_NAME_TBL_L", ATTRIBUTE_FID_PARENT)]
        public Int64? ParentFID
        {
            get
            {
                // Testing IsDBNull first makes an unlinked line read as null rather than 0.
                Attribute a = Feature.Attributes[ATTRIBUTE_FID_PARENT];
                if (a.IsDBNull) return null;
                return a.ValueLong;
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_FID_PARENT];
                // The nullable value is passed on unchanged, so setting null hands null to the
                // attribute.
                a.Value = value;
            }
        }

        [FeatureAttribute("UFID")]
        [AttributeValidationRule("LM_LO_LOCATION_NAME_TBL_L", ATTRIBUTE_UFID)]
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
        /// The relation attribute pairs the label's FID with this line's FID_PARENT.
        /// </summary>
        [ParentRelation("LM_LO_LOCATION_NAME_TBL", "FID", "FID_PARENT")]
        public LoLocationNameLabel GetLoLocationNameLabel()
        {
            // A line with no parent key returns null without querying the connection.
            if (!ParentFID.HasValue) return null;

            return Get<LoLocationNameLabel>(this.Connection, "LM_LO_LOCATION_NAME_TBL", ParentFID.Value);
        }
        
        /// <summary> Validates a FeatureClass. </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null class is logged and yields false instead of an exception.
            if (featureClass == null) { Log.Debug("argument is null"); return false; }
            if (Log.IsDebugEnabled) { Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name); }

            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary> Validates a Feature. </summary>
        public static bool IsValidFeature(Feature feature)
        {
            // Static check on a raw Feature before wrapping, and a null feature yields false.
            if (feature == null) { Log.Debug("argument is null"); return false; }
            if (Log.IsDebugEnabled) { Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass); }

            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        public static LoLocationNameLabelLine CreateNew(TBConnection connection)
        {
            // Throws on a null connection or a missing feature class rather than returning null.
            if (connection == null) { throw new ArgumentNullException("connection"); }

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null) { throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME); }

            Feature feature = fc.CreateFeature();

            return new LoLocationNameLabelLine(feature);
        }

        public static LoLocationNameLabelLine Get(TBConnection connection, long fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature f = fc.GetFeature(fid);

            // An FID with no matching feature returns null.
            if (f == null) { return null; }
            return new LoLocationNameLabelLine(f);
        }

        public static FeatureItemCollection<LoLocationNameLabelLine> Get(TBConnection connection, long[] fids)
        {
            // Bulk lookup, delegated to the base helper together with this class's name.
            return Get<LoLocationNameLabelLine, FeatureItemCollection<LoLocationNameLabelLine>>(connection, FEATURE_CLASS_NAME, fids);
        }

        /// <summary>
        /// One logger shared by the static validator and the instance validator.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(LoLocationNameLabelLine));
    }
}
