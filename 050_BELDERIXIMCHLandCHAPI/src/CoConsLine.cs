/*
 * Wraps one feature of the LM_CO_CONS_LINE class, deriving from LineStringFeatureItem. It exposes
 * a nullable line type id and the NAME and NARRATIVE texts, and each reads as null when its column
 * holds a database null. GetCoConsLineLabels loads the LM_CO_CONS_LINE_TBL rows whose FID_PARENT
 * equals this feature's FID. The static CreateNew and Get methods and the case-insensitive
 * class-name checks work as in the BuHouseName wrappers.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data.DataValidation;

namespace BELDERIX.IM.CH.LandCH.API
{
    [FeatureItem("LM_CO_CONS_LINE")]
    public class CoConsLine : LineStringFeatureItem
    {
        public const string FEATURE_CLASS_NAME = "LM_CO_CONS_LINE";
        
        /// <summary>
        /// Column keys into Feature.Attributes; each property below uses exactly one of them for
        /// both its getter and its setter.
        /// </summary>
        public const string ATTRIBUTE_ID_LINETYPE = "ID_LINETYPE";
        public const string ATTRIBUTE_NAME = "NAME";
        public const string ATTRIBUTE_NARRATIVE = "NARRATIVE";
        
        public CoConsLine(Feature feature)
            : base(feature)
        {
        }

        /// <summary>
        /// Nullable line type id; IsDBNull is tested before ValueLong is read.
        /// </summary>
        [FeatureAttribute("ID_LINETYPE")]
        [AttributeValidationRule("LM_CO_CONS_LINE", "ID_LINETYPE")]
        public long? LinetypeID
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_LINETYPE];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }
            set 
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_ID_LINETYPE];
                attribute.Value = value;
            }
        }

        
        /// <summary>
        /// Text column read through ValueString; a database null reads as null rather than as an
        /// empty string.
        /// </summary>
        [FeatureAttribute("NAME")]
        [AttributeValidationRule("LM_CO_CONS_LINE", "NAME")]
        public string Name
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_NAME];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueString;
            }
            set 
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_NAME];
                attribute.Value = value;
            }
        }

        
        /// <summary>
        /// Narrative text, handled the same way as Name.
        /// </summary>
        [FeatureAttribute("NARRATIVE")]
        [AttributeValidationRule("LM_CO_CONS_LINE", "NARRATIVE")]
        public string Narrative
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_NARRATIVE];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueString;
            }
            set 
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_NARRATIVE];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Loads the label rows (CoConsLineLabel) in LM_CO_CONS_LINE_TBL whose FID_PARENT equals
        /// this line's FID.
        /// </summary>
        [ChildRelation("LM_CO_CONS_LINE_TBL", "FID_PARENT", "FID", RelationType.AGGREGATION)]
        public FeatureItemCollection<CoConsLineLabel> GetCoConsLineLabels()
        {
            var col = FeatureItem.Get<CoConsLineLabel, FeatureItemCollection<CoConsLineLabel>>(this.Connection, "LM_CO_CONS_LINE_TBL", "FID_PARENT", this.FID);
            return col;
        }


        /// <summary>
        /// Accepts the wrapped class only when its name equals LM_CO_CONS_LINE ignoring case, so
        /// "Lm_Co_Cons_Line" also passes; a null class returns false and logs a debug line.
        /// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                CoConsLine.Log.Debug("argument is null");
                return false;
            }

            // The IsDebugEnabled test skips formatting the message when debug logging is off.
            if (CoConsLine.Log.IsDebugEnabled)
                CoConsLine.Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            return string.Equals(CoConsLine.FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Static check on an unwrapped Feature that compares the name of its FeatureClass the same
        /// way.
        /// </summary>
        public static bool IsValidFeature(Feature feature)
        {
            if (feature == null)
            {
                CoConsLine.Log.Debug("argument is null");
                return false;
            }

            if (CoConsLine.Log.IsDebugEnabled)
                CoConsLine.Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

            return string.Equals(CoConsLine.FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// A null connection throws ArgumentNullException, and a class missing from the connection
        /// throws FeatureClassNotFoundException; otherwise it creates a new feature and wraps it.
        /// </summary>
        public static CoConsLine CreateNew(TBConnection connection)
        {
            if (connection == null)
                throw new ArgumentNullException("connection");

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            
            var f = fc.CreateFeature();
            return new CoConsLine(f);
        }

        /// <summary>
        /// Returns null when GetFeature finds no feature with the given FID.
        /// </summary>
        public static CoConsLine Get(TBConnection connection, long fid)
        {
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var f = fc.GetFeature(fid);
            if (f == null)
                return null;

            return new CoConsLine(f);
        }

        /// <summary>
        /// Bulk lookup that passes the class name and the FID array to the base Get for a typed
        /// collection.
        /// </summary>
        public static FeatureItemCollection<CoConsLine> Get(TBConnection connection, long[] fids)
        {
            return Get<CoConsLine, FeatureItemCollection<CoConsLine>>(connection, FEATURE_CLASS_NAME, fids);
        }

        /// <summary>
        /// A single logger for the class, shared by the validity checks.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(CoConsLine));
    }
}
