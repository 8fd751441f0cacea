/*
 * Wraps a feature of LM_SO_OBJECT_NAME as a typed item holding a name or number string, a UFID and
 * the FID of its parent single object. The item sits between two relations: GetSoSingleObject
 * climbs to the parent in LM_SO_SINGLE_OBJECT through FID_SO_SINGLE_OBJECT, and
 * GetSoObjectNameLabels collects rows of LM_SO_OBJECT_NAME_TBL whose FID_PARENT equals this
 * feature's FID. Attribute access, the validity checks and the CreateNew and Get factories work
 * the same way as in the other wrappers, all keyed on FEATURE_CLASS_NAME.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

namespace BELDERIX.IM.CH.LandCH.API
{
    [FeatureItem("LM_SO_OBJECT_NAME")]
    public class SoObjectName : FeatureItem
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(SoObjectName));
        /// <summary>
        /// The factories and validity checks use this constant, and the FeatureItem attribute
        /// repeats it, so the two must match.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_SO_OBJECT_NAME";

        /// <summary>
        /// Foreign key to LM_SO_SINGLE_OBJECT that GetSoSingleObject reads.
        /// </summary>
        public const string ATTRIBUTE_FID_SO_SINGLE_OBJECT = "FID_SO_SINGLE_OBJECT";
        public const string ATTRIBUTE_NAME_NUMBER = "NAME_NUMBER";
        public const string ATTRIBUTE_UFID = "UFID";

        public SoObjectName(Feature feature) : base(feature) { }

        #region Attributes
        
        /// <summary>
        /// Changing this value changes which parent GetSoSingleObject returns on its next call.
        /// </summary>
        [FeatureAttribute("FID_SO_SINGLE_OBJECT")]
        [AttributeValidationRule("LM_SO_OBJECT_NAME", "FID_SO_SINGLE_OBJECT")]
        public long? SoSingleObjectFID
        {
            get
            {
                
                var attribute = Feature.Attributes[ATTRIBUTE_FID_SO_SINGLE_OBJECT];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }
            set
            {
                
                var attribute = Feature.Attributes[ATTRIBUTE_FID_SO_SINGLE_OBJECT];

                attribute.Value = value;
            }
        }
        
        [FeatureAttribute("NAME_NUMBER")]
        [AttributeValidationRule("LM_SO_OBJECT_NAME", "NAME_NUMBER")]
        public string NameNumber
        {
            get
            {
                
                // A DB null is returned as null; any other value is whatever ValueString gives for
                // the column.
                var attribute = Feature.Attributes[ATTRIBUTE_NAME_NUMBER];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueString; 
            }
            set
            {
                
                var attribute = Feature.Attributes[ATTRIBUTE_NAME_NUMBER];

                attribute.Value = value;
            }
        }
        
        [FeatureAttribute("UFID")]
        [AttributeValidationRule("LM_SO_OBJECT_NAME", "UFID")]
        public long? UFID
        {
            get
            {
                
                var attribute = Feature.Attributes[ATTRIBUTE_UFID];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }
            set
            {
                
                var attribute = Feature.Attributes[ATTRIBUTE_UFID];

                attribute.Value = value;
            }
        }

        #endregion
        #region Relationships

        [ParentRelation("LM_SO_SINGLE_OBJECT", "FID", "FID_SO_SINGLE_OBJECT")]
        public SoSingleObject GetSoSingleObject()
        {
            // No parent FID means no lookup, and the method returns null.
            if (!SoSingleObjectFID.HasValue) return null;

            return Get<SoSingleObject>(Connection, "LM_SO_SINGLE_OBJECT", SoSingleObjectFID.Value);
        }
        /// <summary>
        /// Declares a one-to-many link: the rows of LM_SO_OBJECT_NAME_TBL point back here through
        /// their FID_PARENT column, matched against this feature's FID.
        /// </summary>
        [ChildRelation("LM_SO_OBJECT_NAME_TBL", "FID_PARENT", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<SoObjectNameLabel> GetSoObjectNameLabels()
        {
            // Example: for an item whose FID is 7, this collects every LM_SO_OBJECT_NAME_TBL row
            // whose FID_PARENT is 7, typed as SoObjectNameLabel and queried fresh on each call.
            var items = Get<SoObjectNameLabel, FeatureItemCollection<SoObjectNameLabel>>(Connection, "LM_SO_OBJECT_NAME_TBL", "FID_PARENT", this.FID);
            return items;
        }

        #endregion
        #region Methods

        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            // Returns true only for a class named LM_SO_OBJECT_NAME, ignoring case and culture.
            return (string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Static counterpart of IsValidFeatureClass that works on a Feature and checks its
        /// FeatureClass name the same way.
        /// </summary>
        public static bool IsValidFeature(Feature feature)
        {
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

            return (string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Throws ArgumentNullException for a null connection and FeatureClassNotFoundException
        /// when the class is missing, and otherwise wraps the result of CreateFeature.
        /// </summary>
        public static SoObjectName CreateNew(TBConnection connection)
        {
            if (connection == null)
                throw new ArgumentNullException("connection");

            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];

            if (fc == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            var feature = fc.CreateFeature();

            return new SoObjectName(feature);
        }

        /// <summary>
        /// A FID with no feature returns null rather than throwing.
        /// </summary>
        public static SoObjectName Get(TBConnection connection, long fid)
        {
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var feature = fc.GetFeature(fid);

            if (feature == null)
                return null;

            return new SoObjectName(feature);
        }
        public static FeatureItemCollection<SoObjectName> Get(TBConnection connection, long[] fids)
        {
            // Uses the inherited generic Get with this class's name to load several items at once.
            return Get<SoObjectName, FeatureItemCollection<SoObjectName>>(connection, FEATURE_CLASS_NAME, fids);
        }
        
        #endregion
    }
}
