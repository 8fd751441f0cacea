/*
 * Wraps one feature of the LM_LC_SINGLE_POINT feature class as a typed object. Each stored
 * attribute gets a nullable property whose accessors read and write the attribute on the wrapped
 * Feature directly, with no copy kept in this class. Instances come from CreateNew, which makes a
 * fresh feature, or from the two Get overloads, which load existing ones by FID; the constructor
 * only wraps a Feature that already exists. Two parent lookups follow foreign-key attributes
 * (FID_AD_MUTPERIMETER, FID_IDENTND) to related features. One child lookup collects the label
 * features whose parent link holds this point's FID. The class-name checks ignore case.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;
using Autodesk.Map.IM.Data.DataValidation;
using Attribute = Autodesk.Map.IM.Data.Attribute;

// ReSharper disable InconsistentNaming
namespace BELDERIX.IM.CH.LandCH.API 
{
	/// <summary>
	/// The same FEATURE_CLASS_NAME constant names the class here, in every validation rule
	/// attribute, in both class-name checks and in CreateNew and Get, so changing it moves all of
	/// them together.
	/// </summary>
	[FeatureItem(FEATURE_CLASS_NAME)]
	public class LcSinglePoint : PointFeatureItem 
	{
		public const string FEATURE_CLASS_NAME = "LM_LC_SINGLE_POINT";
		/// <summary>
		/// Each ATTRIBUTE_ constant names a column twice: in the property's attributes and in the
		/// Feature.Attributes lookup inside its accessors, so a renamed column needs only its
		/// constant changed.
		/// </summary>
		public const string ATTRIBUTE_DOSSIER = "DOSSIER";
		public const string ATTRIBUTE_EXACTLY_DEFINED = "EXACTLY_DEFINED";
		public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";
		public const string ATTRIBUTE_FID_IDENTND = "FID_IDENTND";
		public const string ATTRIBUTE_ID_ORIGIN = "ID_ORIGIN";
		public const string ATTRIBUTE_ID_POINTTYPE = "ID_POINTTYPE";
		public const string ATTRIBUTE_ID_QUALITY = "ID_QUALITY";
		public const string ATTRIBUTE_MUTATION_NUMBER = "MUTATION_NUMBER";
		public const string ATTRIBUTE_NARRATIVE = "NARRATIVE";
		public const string ATTRIBUTE_TB_ACCURACY_HEIGHT = "TB_ACCURACY_HEIGHT";
		public const string ATTRIBUTE_TB_ACCURACY_POSITION = "TB_ACCURACY_POSITION";
		public const string ATTRIBUTE_TB_HEIGHT_RELIABLE = "TB_HEIGHT_RELIABLE";
		public const string ATTRIBUTE_TB_POINTNUMBER = "TB_POINTNUMBER";
		public const string ATTRIBUTE_TB_POSITION_RELIABLE = "TB_POSITION_RELIABLE";
		public const string ATTRIBUTE_TB_RELIABILITY_HEIGHT = "TB_RELIABILITY_HEIGHT";
		public const string ATTRIBUTE_TB_RELIABILITY_POSITION = "TB_RELIABILITY_POSITION";
		public const string ATTRIBUTE_UFID = "UFID";
		public const string ATTRIBUTE_VALUE = "VALUE";
		/// <summary>
		/// Static logger shared by all instances; only the two validation methods write to it, and
		/// only at debug level.
		/// </summary>
		private static readonly ILog Log = LogManager.GetLogger(typeof(LcSinglePoint));
		
		/// <summary>
		/// Adds no state of its own; every property goes through the inherited Feature, so the
		/// wrapper is only a typed view over that feature.
		/// </summary>
		public LcSinglePoint(Feature feature) : base (feature) 
		{
		}

		[FeatureAttribute(ATTRIBUTE_DOSSIER)]
		[AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_DOSSIER )]
		public string Dossier 
		{
			// The DBNull check comes first so that a stored null surfaces as C# null instead of
			// being read through ValueString; every getter below follows this pattern, using
			// ValueDouble or ValueLong to match its declared type.
			get
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_DOSSIER];
				if (attr.IsDBNull) return null;
				return attr.ValueString;
			}
			// Assigns straight to the attribute; nothing in this class saves the feature, so
			// persisting the change is up to the code that owns it.
			set
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_DOSSIER];
				attr.Value = value;
			}
		}
		/// <summary>
		/// Typed double? and read through ValueDouble, so callers pass and receive a number here,
		/// not a bool.
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_EXACTLY_DEFINED)]
		[AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_EXACTLY_DEFINED )]
		public double? ExactlyDefined 
		{
			get
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_EXACTLY_DEFINED];
				if (attr.IsDBNull) return null;
				return attr.ValueDouble;
			}
			set
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_EXACTLY_DEFINED];
				attr.Value = value;
			}
		}
		/// <summary>
		/// Holds the FID of the parent feature that GetAdMutperimeter loads; null means no parent
		/// is linked and makes that method return null without a query.
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_FID_AD_MUTPERIMETER)]
		[AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_FID_AD_MUTPERIMETER )]
		public long? AdMutperimeterFID 
		{
			get
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
				if (attr.IsDBNull) return null;
				return attr.ValueLong;
			}
			set
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
				attr.Value = value;
			}
		}
		/// <summary>
		/// Holds the FID that GetNdNumberDomain follows; null leaves that lookup returning null
		/// without a query.
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_FID_IDENTND)]
		[AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_FID_IDENTND )]
		public long? IdentndFID 
		{
			get
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
				if (attr.IsDBNull) return null;
				return attr.ValueLong;
			}
			set
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
				attr.Value = value;
			}
		}
		/// <summary>
		/// ID_ values are kept as plain longs; nothing in this class resolves them to the rows they
		/// refer to.
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_ID_ORIGIN)]
		[AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_ID_ORIGIN )]
		public long? OriginID 
		{
			get
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_ID_ORIGIN];
				if (attr.IsDBNull) return null;
				return attr.ValueLong;
			}
			set
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_ID_ORIGIN];
				attr.Value = value;
			}
		}
		[FeatureAttribute(ATTRIBUTE_ID_POINTTYPE)]
		[AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_ID_POINTTYPE )]
		public long? PointTypeID 
		{
			get
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_ID_POINTTYPE];
				if (attr.IsDBNull) return null;
				return attr.ValueLong;
			}
			set
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_ID_POINTTYPE];
				attr.Value = value;
			}
		}
		[FeatureAttribute(ATTRIBUTE_ID_QUALITY)]
		[AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_ID_QUALITY )]
		public long? QualityID 
		{
			get
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_ID_QUALITY];
				if (attr.IsDBNull) return null;
				return attr.ValueLong;
			}
			set
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_ID_QUALITY];
				attr.Value = value;
			}
		}
		[FeatureAttribute(ATTRIBUTE_MUTATION_NUMBER)]
		[AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_MUTATION_NUMBER )]
		public string MutationNumber 
		{
			get
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_MUTATION_NUMBER];
				if (attr.IsDBNull) return null;
				return attr.ValueString;
			}
			set
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_MUTATION_NUMBER];
				attr.Value = value;
			}
		}
		[FeatureAttribute(ATTRIBUTE_NARRATIVE)]
		[AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_NARRATIVE )]
		public string Narrative 
		{
			get
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_NARRATIVE];
				if (attr.IsDBNull) return null;
				return attr.ValueString;
			}
			set
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_NARRATIVE];
				attr.Value = value;
			}
		}
		[FeatureAttribute(ATTRIBUTE_TB_ACCURACY_HEIGHT)]
		[AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_TB_ACCURACY_HEIGHT )]
		public double? TBAccuracyHeight 
		{
			get
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_HEIGHT];
				if (attr.IsDBNull) return null;
				return attr.ValueDouble;
			}
			set
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_HEIGHT];
				attr.Value = value;
			}
		}
		[FeatureAttribute(ATTRIBUTE_TB_ACCURACY_POSITION)]
		[AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_TB_ACCURACY_POSITION )]
		public double? TBAccuracyPosition 
		{
			get
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_POSITION];
				if (attr.IsDBNull) return null;
				return attr.ValueDouble;
			}
			set
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_POSITION];
				attr.Value = value;
			}
		}
		[FeatureAttribute(ATTRIBUTE_TB_HEIGHT_RELIABLE)]
		[AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_TB_HEIGHT_RELIABLE )]
		public double? TBHeightReliable 
		{
			get
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_TB_HEIGHT_RELIABLE];
				if (attr.IsDBNull) return null;
				return attr.ValueDouble;
			}
			set
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_TB_HEIGHT_RELIABLE];
				attr.Value = value;
			}
		}
		[FeatureAttribute(ATTRIBUTE_TB_POINTNUMBER)]
		[AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_TB_POINTNUMBER )]
		public string TBPointnumber 
		{
			get
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_TB_POINTNUMBER];
				if (attr.IsDBNull) return null;
				return attr.ValueString;
			}
			set
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_TB_POINTNUMBER];
				attr.Value = value;
			}
		}
		[FeatureAttribute(ATTRIBUTE_TB_POSITION_RELIABLE)]
		[AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_TB_POSITION_RELIABLE )]
		public double? TBPositionReliable 
		{
			get
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_TB_POSITION_RELIABLE];
				if (attr.IsDBNull) return null;
				return attr.ValueDouble;
			}
			set
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_TB_POSITION_RELIABLE];
				attr.Value = value;
			}
		}
		[FeatureAttribute(ATTRIBUTE_TB_RELIABILITY_HEIGHT)]
		[AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_TB_RELIABILITY_HEIGHT )]
		public double? TBReliabilityHeight 
		{
			get
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_HEIGHT];
				if (attr.IsDBNull) return null;
				return attr.ValueDouble;
			}
			set
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_HEIGHT];
				attr.Value = value;
			}
		}
		[FeatureAttribute(ATTRIBUTE_TB_RELIABILITY_POSITION)]
		[AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_TB_RELIABILITY_POSITION )]
		public double? TBReliabilityPosition 
		{
			get
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_POSITION];
				if (attr.IsDBNull) return null;
				return attr.ValueDouble;
			}
			set
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_POSITION];
				attr.Value = value;
			}
		}
		/// <summary>
		/// UFID is a separate long attribute from the FID used by the relation lookups and plays no
		/// part in them.
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_UFID)]
		[AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_UFID )]
		public long? UFID 
		{
			get
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_UFID];
				if (attr.IsDBNull) return null;
				return attr.ValueLong;
			}
			set
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_UFID];
				attr.Value = value;
			}
		}
		[FeatureAttribute(ATTRIBUTE_VALUE)]
		[AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_VALUE )]
		public string Value 
		{
			get
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_VALUE];
				if (attr.IsDBNull) return null;
				return attr.ValueString;
			}
			set
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_VALUE];
				attr.Value = value;
			}
		}
        [ParentRelation(AdMutperimeter.FEATURE_CLASS_NAME, "FID", "FID_AD_MUTPERIMETER")]
		public AdMutperimeter GetAdMutperimeter() 
		{
			// Checking for null first is required because the (long) cast below throws
			// InvalidOperationException on a null long?; for example, a DBNull FID_AD_MUTPERIMETER
			// gives a null property and the method returns null.
			if (AdMutperimeterFID == null)
			{
				return null;
			}

			// Loads the parent from the AdMutperimeter feature class through the inherited generic
			// Get on this wrapper's Connection; with FID_AD_MUTPERIMETER = 42 it asks for feature
			// 42 of that class.
			return Get<AdMutperimeter>(Connection, AdMutperimeter.FEATURE_CLASS_NAME, (long) AdMutperimeterFID);
		}
        [ParentRelation(NdNumberDomain.FEATURE_CLASS_NAME, "FID", "FID_IDENTND")]
		public NdNumberDomain GetNdNumberDomain() 
		{
			// Same guard as above, this time on FID_IDENTND, before the cast and lookup in the
			// NdNumberDomain class.
			if (IdentndFID == null)
			{
				return null;
			}

			return Get<NdNumberDomain>(Connection, NdNumberDomain.FEATURE_CLASS_NAME, (long) IdentndFID);
		}
        [ChildRelation(LcSinglePointLabel.FEATURE_CLASS_NAME, LcSinglePointLabel.ATTRIBUTE_FID_PARENT, "FID", RelationType.Label)]
		public FeatureItemCollection<LcSinglePointLabel> GetLcSinglePointLabels() 
		{
			// Selects LcSinglePointLabel features whose parent-link attribute equals this point's
			// FID; for point 1001 it returns the labels whose parent link is 1001.
			FeatureItemCollection<LcSinglePointLabel> items = Get<LcSinglePointLabel, FeatureItemCollection<LcSinglePointLabel>>(Connection, LcSinglePointLabel.FEATURE_CLASS_NAME, LcSinglePointLabel.ATTRIBUTE_FID_PARENT, FID);

			return items;
		}
		/// <summary>
		/// Decides whether a feature class may back this wrapper; a null argument returns false
		/// after a debug log instead of throwing.
		/// </summary>
		protected override bool IsValidFeatureClass(FeatureClass featureClass) 
		{
			if (featureClass == null) 
			{
				Log.Debug("argument is null");
				return false;
			}

			// The IsDebugEnabled guard skips building the formatted message when debug logging is
			// off.
			if (Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			}

			// InvariantCultureIgnoreCase makes both "lm_lc_single_point" and "LM_LC_SINGLE_POINT"
			// match, and the result does not depend on the current culture's casing rules.
			return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase); 
		} 
		/// <summary>
		/// Static, so callers can test a raw Feature before wrapping it; it applies the same null
		/// and case-insensitive rules as IsValidFeatureClass, reading the name through
		/// feature.FeatureClass.
		/// </summary>
		public static bool IsValidFeature(Feature feature) 
		{
			if (feature == null) 
			{
				Log.Debug("argument is null");
				return false;
			}

			if (Log.IsDebugEnabled) 
			{
				Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
			}

			return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// A null connection or a missing feature class is reported by an exception here, while Get
		/// returns null for a missing feature.
		/// </summary>
		public static LcSinglePoint CreateNew(TBConnection connection) 
		{
			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}

			FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];

			if (fc == null) 
			{
				throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
			}

			// The new feature's attributes are not set here; the caller fills them in through the
			// properties.
			Feature feature = fc.CreateFeature();

			return new LcSinglePoint(feature);
		}
		/// <summary>
		/// Returns null when fc.GetFeature finds no feature with that FID, so callers must check
		/// the result before using it.
		/// </summary>
		public static LcSinglePoint Get(TBConnection connection, long fid) 
		{
			FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);

			if (feature == null) 
			{
				return null;
			}

			return new LcSinglePoint(feature);
		}
		/// <summary>
		/// Batch form: hands the whole FID array to the inherited generic Get and returns the
		/// wrapped results as a FeatureItemCollection.
		/// </summary>
		public static FeatureItemCollection<LcSinglePoint> Get(TBConnection connection, long[] fids) 
		{
			return Get<LcSinglePoint, FeatureItemCollection<LcSinglePoint>>
				(
					connection, 
					FEATURE_CLASS_NAME, 
					fids
				);
		} 
	} 
}
