/*
 * Wraps one feature of the LM_BU_HOUSE_NAME_TBL_L class, deriving from LineStringFeatureItem. Each
 * such feature belongs to a BuHouseNameLabel through its FID_PARENT column. Reading FID_PARENT or
 * UFID yields null for a database null, and GetBuHouseNameLabel uses FID_PARENT to load the parent
 * label. CreateNew, the Get overloads and the case-insensitive class-name checks work the same way
 * as in the other wrappers.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data.DataValidation;



namespace BELDERIX.IM.CH.LandCH.API
{
    [FeatureItem("LM_BU_HOUSE_NAME_TBL_L")]
    public class BuHouseNameLabelLine : LineStringFeatureItem
    {
        public const string FEATURE_CLASS_NAME = "LM_BU_HOUSE_NAME_TBL_L";
        
        public const string ATTRIBUTE_FID_PARENT = "FID_PARENT";
        public const string ATTRIBUTE_UFID = "UFID";
        
        public BuHouseNameLabelLine(Feature feature)
            : base(feature)
        {
        }

        /// <summary>
        /// Key of the parent label. Setting it to the label's FID lets GetBuHouseNameLabel find the
        /// label, and lets the label's GetBuHouseNameLabelLines and GetBuHouseNameLabelLinesCount
        /// find this line.
        /// </summary>
        [FeatureAttribute("FID_PARENT")]
        [AttributeValidationRule("LM_BU_HOUSE_NAME_TBL_L", "FID_PARENT")]
        public long? ParentFID
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_FID_PARENT];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }
            set 
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_FID_PARENT];
                attribute.Value = value;
            }
        }

        
        /// <summary>
        /// UFID column, read as a nullable long.
        /// </summary>
        [FeatureAttribute("UFID")]
        [AttributeValidationRule("LM_BU_HOUSE_NAME_TBL_L", "UFID")]
        public long? Ufid
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_UFID];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }
            set 
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_UFID];
                attribute.Value = value;
            }
        }
        
        /// <summary>
        /// Returns null without a lookup when ParentFID is null. With ParentFID 42 it loads the
        /// LM_BU_HOUSE_NAME_TBL feature with FID 42.
        /// </summary>
        [ParentRelation("LM_BU_HOUSE_NAME_TBL", "FID", "FID_PARENT")]
        public BuHouseNameLabel GetBuHouseNameLabel()
        {
            if (!ParentFID.HasValue)
                return null;

            return FeatureItem.Get<BuHouseNameLabel>(this.Connection, "LM_BU_HOUSE_NAME_TBL", ParentFID.Value);
        }

        /// <summary>
        /// Accepts the wrapped class only when its name equals LM_BU_HOUSE_NAME_TBL_L ignoring
        /// case; a null class returns false.
        /// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                BuHouseNameLabelLine.Log.Debug("argument is null");
                return false;
            }

            if (BuHouseNameLabelLine.Log.IsDebugEnabled)
                BuHouseNameLabelLine.Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            return string.Equals(BuHouseNameLabelLine.FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Static check on an unwrapped Feature, comparing the name of its FeatureClass in the same
        /// way.
        /// </summary>
        public static bool IsValidFeature(Feature feature)
        {
            if (feature == null)
            {
                BuHouseNameLabelLine.Log.Debug("argument is null");
                return false;
            }

            if (BuHouseNameLabelLine.Log.IsDebugEnabled)
                BuHouseNameLabelLine.Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

            return string.Equals(BuHouseNameLabelLine.FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Rejects a null connection and a missing class with exceptions before it creates and
        /// wraps the feature.
        /// </summary>
        public static BuHouseNameLabelLine CreateNew(TBConnection connection)
        {
            if (connection == null)
                throw new ArgumentNullException("connection");

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            
            var f = fc.CreateFeature();
            return new BuHouseNameLabelLine(f);
        }

        /// <summary>
        /// Returns null when GetFeature finds no feature for the FID.
        /// </summary>
        public static BuHouseNameLabelLine Get(TBConnection connection, long fid)
        {
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var f = fc.GetFeature(fid);
            if (f == null)
                return null;

            return new BuHouseNameLabelLine(f);
        }
        /// <summary>
        /// Bulk lookup that passes the class name and FIDs to the base Get.
        /// </summary>
        public static FeatureItemCollection<BuHouseNameLabelLine> Get(TBConnection connection, long[] fids)
        {
            return Get<BuHouseNameLabelLine, FeatureItemCollection<BuHouseNameLabelLine>>(connection, FEATURE_CLASS_NAME, fids);
        }

        /// <summary>
        /// A single logger for the class, used by both validity checks.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(BuHouseNameLabelLine));
    }
}
