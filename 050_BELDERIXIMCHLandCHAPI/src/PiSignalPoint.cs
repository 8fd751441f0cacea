/*
 * Gives typed access to features of the LM_PI_SIGNAL_POINT class by wrapping a generic Feature.
 * Each property reads its column through a name constant, turning a database null into a C# null,
 * and writes the given value straight back into the same attribute. The relation methods use the
 * stored foreign-key FIDs to load the parent AdMutperimeter and PiPipeObject items. They use this
 * item's own FID to find label rows whose FID_PARENT points here. Static members create a new
 * feature in the class, wrap one fetched by FID, and check class membership by a case-insensitive
 * name comparison.
 */
namespace BELDERIX.IM.CH.LandCH.API
{
    using Autodesk.Map.IM.Data;
	using Autodesk.Map.IM.Modules.Common.API;
    using MapIMDV = Autodesk.Map.IM.Data.DataValidation;
    using Attribute = Autodesk.Map.IM.Data.Attribute;

    using log4net;
    using System;

    /// <summary>
    /// The class name and column names in these attributes repeat the constants below as literals,
    /// so renaming a column means changing both the constant and every attribute argument that
    /// names it.
    /// </summary>
    [FeatureItem("LM_PI_SIGNAL_POINT")]
    public class PiSignalPoint : PointFeatureItem
    {
		/// <summary>
		/// Used to look up the feature class on a connection and to compare against a feature's
		/// class name in both validation methods.
		/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_PI_SIGNAL_POINT";

		/// <summary>
		/// Column-name constants; each property indexes Feature.Attributes by one of these, so a
		/// wrong name fails at access time rather than at compile time.
		/// </summary>
		public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";
		public const string ATTRIBUTE_FID_PI_PIPE_OBJECT = "FID_PI_PIPE_OBJECT";
		public const string ATTRIBUTE_ID_ORIGIN = "ID_ORIGIN";
		public const string ATTRIBUTE_ID_POINT_TYPE = "ID_POINT_TYPE";
		public const string ATTRIBUTE_ID_QUALITY = "ID_QUALITY";
		public const string ATTRIBUTE_ID_TYPE = "ID_TYPE";
		public const string ATTRIBUTE_OPERATOR = "OPERATOR";
		public const string ATTRIBUTE_SIGNAL_NUMBER = "SIGNAL_NUMBER";
		public const string ATTRIBUTE_UFID = "UFID";
		

	    /// <summary>
	    /// ParentRelation! You have to call GetPiSignalPointLabels.
	    /// </summary>
        public PiSignalPoint(Feature feature) : base(feature)
        {}

		[FeatureAttribute("FID_AD_MUTPERIMETER")]
		[MapIMDV.AttributeValidationRule("LM_PI_SIGNAL_POINT", "FID_AD_MUTPERIMETER")]
		public long? AdMutperimeterFID
		{
			// Checks IsDBNull first so a database null comes back as null and ValueLong is only
			// read when the column holds a value.
			get
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
				if (a.IsDBNull)
				{
					return null;
				}
				return a.ValueLong;
			}
			// Writes the value as given, null included; this property does no range or reference
			// check of its own.
			set
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
				a.Value = value;
			}
		}
		/// <summary>
		/// Foreign key read by GetPiPipeObject below; while it is null that method returns null
		/// without a lookup.
		/// </summary>
		[FeatureAttribute("FID_PI_PIPE_OBJECT")]
		[MapIMDV.AttributeValidationRule("LM_PI_SIGNAL_POINT", "FID_PI_PIPE_OBJECT")]
		public long? PiPipeObjectFID
		{
			get
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_FID_PI_PIPE_OBJECT];
				if (a.IsDBNull)
				{
					return null;
				}
				return a.ValueLong;
			}
			set
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_FID_PI_PIPE_OBJECT];
				a.Value = value;
			}
		}
		[FeatureAttribute("ID_ORIGIN")]
		[MapIMDV.AttributeValidationRule("LM_PI_SIGNAL_POINT", "ID_ORIGIN")]
		public long? OriginID
		{
			get
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_ID_ORIGIN];
				if (a.IsDBNull)
				{
					return null;
				}
				return a.ValueLong;
			}
			set
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_ID_ORIGIN];
				a.Value = value;
			}
		}
		[FeatureAttribute("ID_POINT_TYPE")]
		[MapIMDV.AttributeValidationRule("LM_PI_SIGNAL_POINT", "ID_POINT_TYPE")]
		public long? PointTypeID
		{
			get
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_ID_POINT_TYPE];
				if (a.IsDBNull)
				{
					return null;
				}
				return a.ValueLong;
			}
			set
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_ID_POINT_TYPE];
				a.Value = value;
			}
		}
		[FeatureAttribute("ID_QUALITY")]
		[MapIMDV.AttributeValidationRule("LM_PI_SIGNAL_POINT", "ID_QUALITY")]
		public long? QualityID
		{
			get
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_ID_QUALITY];
				if (a.IsDBNull)
				{
					return null;
				}
				return a.ValueLong;
			}
			set
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_ID_QUALITY];
				a.Value = value;
			}
		}
		[FeatureAttribute("ID_TYPE")]
		[MapIMDV.AttributeValidationRule("LM_PI_SIGNAL_POINT", "ID_TYPE")]
		public long? TypeID
		{
			get
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_ID_TYPE];
				if (a.IsDBNull)
				{
					return null;
				}
				return a.ValueLong;
			}
			set
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_ID_TYPE];
				a.Value = value;
			}
		}
		/// <summary>
		/// Same null mapping as the numeric properties, but read through ValueString.
		/// </summary>
		[FeatureAttribute("OPERATOR")]
		[MapIMDV.AttributeValidationRule("LM_PI_SIGNAL_POINT", "OPERATOR")]
		public string Operator
		{
			get
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_OPERATOR];
				if (a.IsDBNull)
				{
					return null;
				}
				return a.ValueString;
			}
			set
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_OPERATOR];
				a.Value = value;
			}
		}
		[FeatureAttribute("SIGNAL_NUMBER")]
		[MapIMDV.AttributeValidationRule("LM_PI_SIGNAL_POINT", "SIGNAL_NUMBER")]
		public string SignalNumber
		{
			get
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_SIGNAL_NUMBER];
				if (a.IsDBNull)
				{
					return null;
				}
				return a.ValueString;
			}
			set
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_SIGNAL_NUMBER];
				a.Value = value;
			}
		}
		/// <summary>
		/// Same read and write pattern as the other numeric columns.
		/// </summary>
		[FeatureAttribute("UFID")]
		[MapIMDV.AttributeValidationRule("LM_PI_SIGNAL_POINT", "UFID")]
		public long? UFID
		{
			get
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
				if (a.IsDBNull)
				{
					return null;
				}
				return a.ValueLong;
			}
			set
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
				a.Value = value;
			}
		}
		

		/// <summary>
		/// Returns AdMutperimeter if AdMutperimeterFID isn't null.
		/// </summary>
		[ParentRelation("LM_AD_MUTPERIMETER", "FID", "FID_AD_MUTPERIMETER")]
		public AdMutperimeter GetAdMutperimeter()
		{
			// An unset foreign key returns null at once, so no query is sent for a missing parent.
			if (!AdMutperimeterFID.HasValue) { return null; }
			// Loads the parent by the stored FID through the item's own Connection; for example
			// FID_AD_MUTPERIMETER 42 fetches the LM_AD_MUTPERIMETER feature with FID 42.
			return FeatureItem.Get<AdMutperimeter>(this.Connection, 
				AdMutperimeter.FEATURE_CLASS_NAME, 
				AdMutperimeterFID.Value);
		}
		/// <summary>
		/// Returns PiPipeObject if PiPipeObjectFID isn't null.
		/// </summary>
		[ParentRelation("LM_PI_PIPE_OBJECT", "FID", "FID_PI_PIPE_OBJECT")]
		public PiPipeObject GetPiPipeObject()
		{
			// Same early return as GetAdMutperimeter, for the pipe object key.
			if (!PiPipeObjectFID.HasValue) { return null; }
			return FeatureItem.Get<PiPipeObject>(this.Connection, 
				PiPipeObject.FEATURE_CLASS_NAME, 
				PiPipeObjectFID.Value);
		}
		/// <summary>
		/// Shouldn't return null. Returns all PiSignalPointLabels which points to this.
		/// </summary>
		[ChildRelation("LM_PI_SIGNAL_POINT_TBL", "FID_PARENT", "FID", RelationType.Label)]
		public FeatureItemCollection<PiSignalPointLabel> GetPiSignalPointLabels()
		{
			// Queries the label class for rows whose FID_PARENT equals this item's FID, so the
			// result depends on this feature already having its FID.
			FeatureItemCollection<PiSignalPointLabel> retVal = FeatureItem.Get<PiSignalPointLabel, FeatureItemCollection<PiSignalPointLabel>>(this.Connection, 
				PiSignalPointLabel.FEATURE_CLASS_NAME, 
				"FID_PARENT", this.FID);
			return retVal;
		}
		/// <summary>
		/// A null class yields false with a debug message instead of an exception.
		/// </summary>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			if (null == featureClass)
			{
				Log.Debug("argument is null");
				return false;
			}
			// The guard skips building the format string when debug logging is off.
			if (Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			}
			// Case-insensitive with invariant culture, so "lm_pi_signal_point" also matches.
			return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		/// <summary>
        /// Validates if the given feature belongs to the LM_PI_SIGNAL_POINT feature class or not.
        /// This method is a tool to validate generic database features 
        /// which are retrieved from the DAM.
        /// </summary>
        public static bool IsValidFeature(Feature feature)
        {
            // A null feature is treated as not belonging to the class rather than throwing.
            if (null == feature)
            {
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }
            
			// Compares the name of the feature's class, not the feature itself, so any feature of
			// this class passes whatever its attributes hold.
			return String.Equals(FEATURE_CLASS_NAME, 
			                     feature.FeatureClass.Name,
			                     StringComparison.InvariantCultureIgnoreCase);
		}

        public static PiSignalPoint CreateNew(TBConnection connection)
        {
            // Unlike Get, CreateNew fails loudly on a null connection or a missing class instead
            // of returning null.
            if (null == connection)
            {
                throw new ArgumentNullException("connection");
            }
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (null == fc)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            // Only creates and wraps the feature; no attribute is assigned here, so every property
            // reads whatever the new feature starts with.
            Feature f = fc.CreateFeature();

            return new PiSignalPoint(f);
        }
        public static PiSignalPoint Get(TBConnection connection, long fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // Returns null when the class holds no feature with this FID.
            Feature f = fc.GetFeature(fid);
            if (null == f)
            {
                return null;
            }

            return new PiSignalPoint(f);
        }
        /// <summary>
        /// Returns a collection of PiSignalPoint items for a defined collection of fids.
        /// If the fid cannot be found within the connection an empty element will be inserted in the result's collection.
        /// </summary>
        /// <param name="connection"> the connection </param>
        /// <param name="fids"> the fids </param>
        /// <returns> a collection of PiSignalPoint </returns>
        public static FeatureItemCollection<PiSignalPoint> Get(TBConnection connection, long[] fids)
        {
            // Delegates to the shared generic loader, passing this class name so the fids are
            // looked up in LM_PI_SIGNAL_POINT.
            return FeatureItem.Get<PiSignalPoint, FeatureItemCollection<PiSignalPoint>>(connection, FEATURE_CLASS_NAME, fids);
        }

        /// <summary>
        /// One logger shared by every instance and by the static methods, set up when the type is
        /// first used.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(PiSignalPoint));
	}
}
