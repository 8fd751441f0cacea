/*
 * Wraps one feature of the LM_BU_HOUSE_NAME_TBL class, the rows that
 * BuHouseName.GetBuHouseNameLabels finds by FID_PARENT. It exposes the font size, text style and
 * UFID columns as nullable longs, and a database null reads as null. Its own children are the
 * LM_BU_HOUSE_NAME_TBL_L line features, reached through FID_PARENT equal to this FID, either as a
 * loaded collection or as a plain count. Creation, lookup and the case-insensitive class-name
 * checks follow the same pattern as BuHouseName.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data.DataValidation;


namespace BELDERIX.IM.CH.LandCH.API
{
    [FeatureItem("LM_BU_HOUSE_NAME_TBL")]
    public class BuHouseNameLabel : LabelFeatureItem 
    {
        public const string FEATURE_CLASS_NAME = "LM_BU_HOUSE_NAME_TBL";
              
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
        public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
        public const string ATTRIBUTE_UFID = "UFID";
      
        public BuHouseNameLabel(Feature feature)
            : base(feature)
        {
        }    
        
        
        /// <summary>
        /// Nullable font size id; IsDBNull is tested before ValueLong is read.
        /// </summary>
        [FeatureAttribute("ID_FONTSIZE")]
        [AttributeValidationRule("LM_BU_HOUSE_NAME_TBL", "ID_FONTSIZE")]
        public long? FontsizeID
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }
            set 
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                attribute.Value = value;                
            }
        }
        
        
        /// <summary>
        /// Nullable text style id, read and written the same way as FontsizeID.
        /// </summary>
        [FeatureAttribute("ID_TEXTSTYLE")]
        [AttributeValidationRule("LM_BU_HOUSE_NAME_TBL", "ID_TEXTSTYLE")]
        public long? TextstyleID
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }
            set 
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                attribute.Value = value;                
            }
        }
        
        
        /// <summary>
        /// Named Ufid here, while BuHouseName names it UFID; both map the UFID column.
        /// </summary>
        [FeatureAttribute("UFID")]
        [AttributeValidationRule("LM_BU_HOUSE_NAME_TBL", "UFID")]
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
        /// Loads the line features whose FID_PARENT equals this label's FID.
        /// BuHouseNameLabelLine.GetBuHouseNameLabel follows the same column back up.
        /// </summary>
        [ChildRelation("LM_BU_HOUSE_NAME_TBL_L", "FID", "FID", RelationType.AGGREGATION)]
        public FeatureItemCollection<BuHouseNameLabelLine> GetBuHouseNameLabelLines()
        {
            var col = FeatureItem.Get<BuHouseNameLabelLine, FeatureItemCollection<BuHouseNameLabelLine>>(this.Connection, "LM_BU_HOUSE_NAME_TBL_L", "FID_PARENT", this.FID);
            return col;
        }

        /// <summary>
        /// Counts the child lines through a filter without loading them. For FID 42 the filter text
        /// is "FID_PARENT" = 42: the column name is quoted and the number is inserted as is.
        /// </summary>
        public long GetBuHouseNameLabelLinesCount()
        {
            var count = this.Connection.FeatureClasses["LM_BU_HOUSE_NAME_TBL_L"].GetFeatureCount(String.Format("\"{0}\" = {1}", "FID_PARENT", this.FID));
            return count;
        }

        /// <summary>
        /// Accepts the wrapped class only when its name equals LM_BU_HOUSE_NAME_TBL ignoring case;
        /// a null class returns false and logs a debug line.
        /// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                BuHouseNameLabel.Log.Debug("argument is null");
                return false;
            }

            if (BuHouseNameLabel.Log.IsDebugEnabled)
                BuHouseNameLabel.Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            return string.Equals(BuHouseNameLabel.FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Static form of the check for an unwrapped Feature; it compares the name of its
        /// FeatureClass.
        /// </summary>
        public static bool IsValidFeature(Feature feature)
        {
            if (feature == null)
            {
                BuHouseNameLabel.Log.Debug("argument is null");
                return false;
            }

            if (BuHouseNameLabel.Log.IsDebugEnabled)
                BuHouseNameLabel.Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

            return string.Equals(BuHouseNameLabel.FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Throws ArgumentNullException for a null connection and FeatureClassNotFoundException
        /// when the class is absent, before it creates and wraps the new feature.
        /// </summary>
        public static BuHouseNameLabel CreateNew(TBConnection connection)
        {
            if (connection == null)
                throw new ArgumentNullException("connection");

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            var f = fc.CreateFeature();
            return new BuHouseNameLabel(f);
        }

        /// <summary>
        /// Returns null when no feature has the given FID.
        /// </summary>
        public static BuHouseNameLabel Get(TBConnection connection, long fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var f = fc.GetFeature(fid);
            if (f == null)
                return null;

            return new BuHouseNameLabel(f);
        }

        public static FeatureItemCollection<BuHouseNameLabel> Get(TBConnection connection, long[] fids)
        {
            return Get<BuHouseNameLabel, FeatureItemCollection<BuHouseNameLabel>>(connection, FEATURE_CLASS_NAME, fids);
        }

        /// <summary>
        /// A single logger for the class, used by the validity checks.
        /// </summary>
        private static log4net.ILog Log = log4net.LogManager.GetLogger(typeof(BuHouseNameLabel));
    }
}
