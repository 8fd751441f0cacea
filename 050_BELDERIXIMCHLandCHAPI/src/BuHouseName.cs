/*
 * Wraps one feature of the LM_BU_HOUSE_NAME class as a typed object. Its properties read and write
 * the feature's attributes by column name, and a database null reads back as a C# null. The static
 * CreateNew and Get methods build instances from a TBConnection. GetBuHouseEntrance follows the
 * FID_BU_HOUSE_ENTRANCE value up to the parent entrance feature, and GetBuHouseNameLabels loads
 * the LM_BU_HOUSE_NAME_TBL rows whose FID_PARENT equals this feature's FID. Both class-name checks
 * compare names without regard to case.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data.DataValidation;

namespace BELDERIX.IM.CH.LandCH.API
{
    [FeatureItem("LM_BU_HOUSE_NAME")]
    public class BuHouseName : FeatureItem
    {
        /// <summary>
        /// Class name used by CreateNew, the Get overloads and both validity checks; it holds the
        /// same text as the FeatureItem attribute on the class.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_BU_HOUSE_NAME";
        
        /// <summary>
        /// Column names used as keys into Feature.Attributes; changing one changes which column the
        /// matching property reads and writes.
        /// </summary>
        public const string ATTRIBUTE_FID_BU_HOUSE_ENTRANCE = "FID_BU_HOUSE_ENTRANCE";
        public const string ATTRIBUTE_ID_LANGUAGE = "ID_LANGUAGE";
        public const string ATTRIBUTE_SHORT_TEXT = "SHORT_TEXT";
        public const string ATTRIBUTE_TEXT = "TEXT";
        public const string ATTRIBUTE_TEXT_INDEX = "TEXT_INDEX";
        public const string ATTRIBUTE_UFID = "UFID";
        
        public BuHouseName(Feature feature)
            : base(feature)
        {
        }

        /// <summary>
        /// Foreign key to the parent entrance. While it is null, GetBuHouseEntrance returns null.
        /// </summary>
        [FeatureAttribute("FID_BU_HOUSE_ENTRANCE")]
        [AttributeValidationRule("LM_BU_HOUSE_NAME", "FID_BU_HOUSE_ENTRANCE")]
        public long? BuHouseEntranceFID
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_FID_BU_HOUSE_ENTRANCE];
                // IsDBNull is tested before ValueLong is read, so an empty column comes back as
                // null rather than going through ValueLong.
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }
            set 
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_FID_BU_HOUSE_ENTRANCE];
                // The nullable value is handed to the attribute as is, including null.
                attribute.Value = value;
            }
        }

        
        [FeatureAttribute("ID_LANGUAGE")]
        [AttributeValidationRule("LM_BU_HOUSE_NAME", "ID_LANGUAGE")]
        public long? LanguageID
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_LANGUAGE];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }
            set 
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_LANGUAGE];
                attribute.Value = value;
            }
        }

        
        /// <summary>
        /// Text columns follow the same pattern through ValueString; a database null and a null
        /// string both read as null.
        /// </summary>
        [FeatureAttribute("SHORT_TEXT")]
        [AttributeValidationRule("LM_BU_HOUSE_NAME", "SHORT_TEXT")]
        public string ShortText
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_SHORT_TEXT];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueString;
            }
            set 
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_SHORT_TEXT];
                attribute.Value = value;
            }
        }

        
        [FeatureAttribute("TEXT")]
        [AttributeValidationRule("LM_BU_HOUSE_NAME", "TEXT")]
        public string Text
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_TEXT];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueString;
            }
            set 
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_TEXT];
                attribute.Value = value;
            }
        }

        
        [FeatureAttribute("TEXT_INDEX")]
        [AttributeValidationRule("LM_BU_HOUSE_NAME", "TEXT_INDEX")]
        public string TextIndex
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_TEXT_INDEX];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueString;
            }
            set 
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_TEXT_INDEX];
                attribute.Value = value;
            }
        }

        
        [FeatureAttribute("UFID")]
        [AttributeValidationRule("LM_BU_HOUSE_NAME", "UFID")]
        public long? UFID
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
        /// Resolves the parent through the foreign key. With BuHouseEntranceFID 17 it loads the
        /// LM_BU_HOUSE_ENTRANCE feature with FID 17; with no key it returns null before touching
        /// the connection.
        /// </summary>
        [ParentRelation("LM_BU_HOUSE_ENTRANCE", "FID", "FID_BU_HOUSE_ENTRANCE")]
        public BuHouseEntrance GetBuHouseEntrance()
        {
            if (!BuHouseEntranceFID.HasValue)
                return null;

            return FeatureItem.Get<BuHouseEntrance>(this.Connection, "LM_BU_HOUSE_ENTRANCE", BuHouseEntranceFID.Value);
        }

        /// <summary>
        /// Loads the label rows (BuHouseNameLabel) in LM_BU_HOUSE_NAME_TBL whose FID_PARENT equals
        /// this feature's FID.
        /// </summary>
        [ChildRelation("LM_BU_HOUSE_NAME_TBL", "FID_PARENT", "FID", RelationType.AGGREGATION)]
        public FeatureItemCollection<BuHouseNameLabel> GetBuHouseNameLabels()
        {
            var col = FeatureItem.Get<BuHouseNameLabel, FeatureItemCollection<BuHouseNameLabel>>(this.Connection, "LM_BU_HOUSE_NAME_TBL", "FID_PARENT", this.FID);
            return col;
        }

        /// <summary>
        /// Overrides the base check of the wrapped feature class. A null class is rejected with a
        /// debug message; otherwise the name must equal LM_BU_HOUSE_NAME ignoring case, so
        /// "lm_bu_house_name" also passes.
        /// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                BuHouseName.Log.Debug("argument is null");
                return false;
            }

            // The IsDebugEnabled test skips formatting the message when debug logging is off.
            if (BuHouseName.Log.IsDebugEnabled)
                BuHouseName.Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            return string.Equals(BuHouseName.FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Static check on a raw Feature before it is wrapped. It compares the name of the
        /// feature's class in the same case-insensitive way.
        /// </summary>
        public static bool IsValidFeature(Feature feature)
        {
            if (feature == null)
            {
                BuHouseName.Log.Debug("argument is null");
                return false;
            }

            if (BuHouseName.Log.IsDebugEnabled)
                BuHouseName.Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

            return string.Equals(BuHouseName.FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Creates a new feature in the class and wraps it. A null connection throws
        /// ArgumentNullException, and a class the connection does not know throws
        /// FeatureClassNotFoundException, so no wrapper is built without a feature.
        /// </summary>
        public static BuHouseName CreateNew(TBConnection connection)
        {
            if (connection == null)
                throw new ArgumentNullException("connection");

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            
            var f = fc.CreateFeature();
            return new BuHouseName(f);
        }

        /// <summary>
        /// Looks up one feature by FID and returns null when GetFeature yields none.
        /// </summary>
        public static BuHouseName Get(TBConnection connection, long fid)
        {
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var f = fc.GetFeature(fid);
            if (f == null)
                return null;

            return new BuHouseName(f);
        }

        /// <summary>
        /// Bulk lookup: passes the class name and the FID array to the base Get, which returns the
        /// typed collection.
        /// </summary>
        public static FeatureItemCollection<BuHouseName> Get(TBConnection connection, long[] fids)
        {
            return Get<BuHouseName, FeatureItemCollection<BuHouseName>>(connection, FEATURE_CLASS_NAME, fids);
        }

        /// <summary>
        /// A single logger for the class, shared by all instances and the static checks.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(BuHouseName));
    }
}
