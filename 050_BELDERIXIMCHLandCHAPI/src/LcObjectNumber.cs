namespace BELDERIX.IM.CH.LandCH.API
{
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;

    using System;
    using Attribute = Autodesk.Map.IM.Data.Attribute;
    
    /// <summary>
    /// Object class for FeatureClass LM_LC_OBJECT_NUMBER
    /// </summary>
    [FeatureItemAttribute("LM_LC_OBJECT_NUMBER")]
    public class LcObjectNumber : FeatureItem
    {
        /// <summary>
        /// FeatureClass name for persistent objects of this object class
        /// The value is "LM_LC_OBJECT_NUMBER"
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_LC_OBJECT_NUMBER";
        /// <summary>
        /// Constant for the persistent attribute "FID_IDENTND"
        /// </summary>
        public const string ATTRIBUTE_FID_IDENTND = "FID_IDENTND";
        /// <summary>
        /// Constant for the persistent attribute "FID_LC_SURFACE"
        /// </summary>
        public const string ATTRIBUTE_FID_LC_SURFACE = "FID_LC_SURFACE";
        /// <summary>
        /// Constant for the persistent attribute "OBJECT_NUMBER"
        /// </summary>
        public const string ATTRIBUTE_OBJECT_NUMBER = "OBJECT_NUMBER";
        /// <summary>
        /// Constant for the persistent attribute "UFID"
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";
        /// <summary>
        /// Constructor for a new instance of LcObjectNumber.
        /// </summary>
        public LcObjectNumber(Feature feature)
            : base(feature)
        {
        }
        /// <summary>
        /// Returns or sets the value of the attribute FID_IDENTND.
        /// Type is numeric (Int64).
        /// </summary>
        [FeatureAttribute("FID_IDENTND")]
        [AttributeValidationRule("LM_LC_OBJECT_NUMBER", "FID_IDENTND")]
        public long? IdentndFID
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
                // A database NULL reads as null, meaning no number domain is linked.
                if (a.IsDBNull) return null;
                return a.ValueLong;
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
                // Setting null clears the link to the number domain; the change is held on the
                // feature until saved.
                a.Value = value;
            }
        }
        /// <summary>
        /// Returns or sets the value of the attribute FID_LC_SURFACE.
        /// Type is numeric (Int64).
        /// </summary>
        [FeatureAttribute("FID_LC_SURFACE")]
        [AttributeValidationRule("LM_LC_OBJECT_NUMBER", "FID_LC_SURFACE")]
        public long? LcSurfaceFID
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_FID_LC_SURFACE];
                // A database NULL reads as null, meaning no surface is linked.
                if (a.IsDBNull) return null;
                return a.ValueLong;
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_FID_LC_SURFACE];
                // Setting null clears the surface link, so GetLcSurface returns null afterwards.
                a.Value = value;
            }
        }
        /// <summary>
        /// Returns or sets the value of the attribute OBJECT_NUMBER.
        /// Type is non unicode string with max. length 10.
        /// </summary>
        [FeatureAttribute("OBJECT_NUMBER")]
        [AttributeValidationRule("LM_LC_OBJECT_NUMBER", "OBJECT_NUMBER")]
        public string ObjectNumber
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_OBJECT_NUMBER];
                // Returns null for a database NULL, so an unset number is distinct from an empty
                // string.
                if (a.IsDBNull) return null;
                return a.ValueString;
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_OBJECT_NUMBER];
                // The column holds at most 10 non-unicode characters; longer or non-ASCII text is
                // left to the attribute validation rule and the database.
                a.Value = value;
            }
        }
        /// <summary>
        /// Returns or sets the value of the attribute UFID.
        /// Type is numeric (Int64).
        /// </summary>
        [FeatureAttribute("UFID")]
        [AttributeValidationRule("LM_LC_OBJECT_NUMBER", "UFID")]
        public long? Ufid
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
                // A NULL UFID reads as null; a newly created feature may not have one until it is
                // saved.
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
        /// IdentndFID is a foreign key which refer to the feature class LM_ND_NUMBER_DOMAIN
        /// To get the parent feature, use GetNdNumberDomain
        /// </summary>
        [ParentRelationAttribute("LM_ND_NUMBER_DOMAIN", "FID", "FID_IDENTND")]
        public NdNumberDomain GetNdNumberDomain()
        {
            // Without a foreign key there is no parent to fetch, so this returns null instead of
            // querying.
            if (!IdentndFID.HasValue) return null;
            // The result can still be null if the stored FID no longer matches a domain row.
            return FeatureItem.Get<NdNumberDomain>(Connection, "LM_ND_NUMBER_DOMAIN", IdentndFID.Value);
        }

        /// <summary>
        /// LcSurfaceFID is a foreign key which refer to the feature class LM_LC_SURFACE
        /// To get the parent feature, use GetLcSurface
        /// </summary>
        [ParentRelationAttribute("LM_LC_SURFACE", "FID", "FID_LC_SURFACE")]
        public LcSurface GetLcSurface()
        {
            // An unset surface key means no parent, so the lookup is skipped and null is returned.
            if (!LcSurfaceFID.HasValue) return null;
            // Null may also come back when the referenced surface row does not exist.
            return FeatureItem.Get<LcSurface>(Connection, "LM_LC_SURFACE", LcSurfaceFID.Value);
        }

        /// <summary>
        /// Get method for Children with object class LcObjectNumberLabel in FeatureClass LM_LC_OBJECT_NUMBER_TBL
        /// </summary>
        [ChildRelationAttribute("LM_LC_OBJECT_NUMBER_TBL", "FID_PARENT", "FID", RelationType.Aggregation)]
        public FeatureItemCollection<LcObjectNumberLabel> GetLcObjectNumberLabels()
        {
            // Children are found by matching their FID_PARENT to this feature's FID; on an unsaved
            // feature there is no FID yet, so no labels can be linked.
            FeatureItemCollection<LcObjectNumberLabel> result =
                FeatureItem.Get<LcObjectNumberLabel, FeatureItemCollection<LcObjectNumberLabel>>(Connection, "LM_LC_OBJECT_NUMBER_TBL", "FID_PARENT", FID);
            return result;
        }

        /// <summary>
        /// Method to check, if a FeatureClass is valid for this wrapper class
        /// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null feature class is treated as invalid instead of raising an exception.
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            // The comparison ignores case, so names differing only in letter case still match.
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Returns <c>true</c> if an <see cref="Autodesk.Map.IM.Data.Feature"/> is valid for this wrapper class
        /// </summary>
        public static new bool IsValidFeature(Autodesk.Map.IM.Data.Feature feature)
        {
            if (feature == null)
            {
                // A null feature is reported as invalid, not as an error.
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled) Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            // Relies on every non-null feature having a FeatureClass; the name match ignores case.
            return string.Equals(LcObjectNumber.FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Creates a new (unsaved) LcObjectNumber.
        /// The FID will be set after the first save call.
        /// </summary>
        public static LcObjectNumber CreateNew(TBConnection connection)
        {
            // Checked up front so a null connection gives an ArgumentNullException naming the
            // parameter.
            if (connection == null) throw new ArgumentNullException("connection");
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // Throws when the connection has no such feature class, instead of returning null.
            if (fc == null) throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            // The new feature is unsaved, and its FID is assigned by the first save.
            Feature f = fc.CreateFeature();
            return new LcObjectNumber(f);
        }

        /// <summary>
        /// Gets a features from a connection by FID.
        /// </summary>
        /// <param name="connection">A TBConnection</param>
        /// <param name="fid">Feature ID</param>
        /// <returns>LcObjectNumber or null if the fid doesn't exist</returns>
        public static LcObjectNumber Get(TBConnection connection, long fid)
        {
            // No guard for a null connection or missing class, unlike CreateNew.
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature f = fc.GetFeature(fid);
            // A FID that does not exist yields null, not an exception.
            if (f == null) return null;

            return new LcObjectNumber(f);
        }

        /// <summary>
        /// Gets a LcObjectNumber collection from a connection by an array of FIDs
        /// </summary>
        /// <param name="connection">A TBConnection</param>
        /// <param name="fids">Array of Feature IDs</param>
        /// <returns></returns>
        public static FeatureItemCollection<LcObjectNumber> Get(TBConnection connection, long[] fids)
        {
            return Get<LcObjectNumber, FeatureItemCollection<LcObjectNumber>>(
                connection, FEATURE_CLASS_NAME, fids);
        }

        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(LcObjectNumber));
    }
}
