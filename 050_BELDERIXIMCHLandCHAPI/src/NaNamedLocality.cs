using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;

namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// Named Locality
	/// </summary>
	[FeatureItem(FEATURE_CLASS_NAME)]
	public class NaNamedLocality: FeatureItem
	{
		private static readonly ILog Log = LogManager.GetLogger(typeof(NaNamedLocality));
	
		#region Constants
		
		/// <summary> Name of the feature class </summary>
		public const string FEATURE_CLASS_NAME = "LM_NA_NAMED_LOCALITY";
		
		/// <summary> FID Reference to table 'LM_AD_MUTPERIMETER' </summary>
		public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";
		
		/// <summary> FID Reference to table 'LM_ND_NUMBER_DOMAIN' </summary>
		public const string ATTRIBUTE_FID_IDENTND = "FID_IDENTND";
		
		/// <summary> GRUDA-Nummer [Agis] </summary>
		public const string ATTRIBUTE_GRUDA_NUMBER = "GRUDA_NUMBER";
		
		/// <summary> Reference to table 'VAL_HERKUNFT_NAMEN' </summary>
		public const string ATTRIBUTE_ID_NAME_ORIGIN = "ID_NAME_ORIGIN";
		
		/// <summary> Name [Agis] </summary>
		public const string ATTRIBUTE_NL_NAME = "NL_NAME";
		
		/// <summary> Flur-Name-Nummer (TML) </summary>
		public const string ATTRIBUTE_NL_NUMBER = "NL_NUMBER";
		
		/// <summary> UFID Grundstück </summary>
		public const string ATTRIBUTE_UFID = "UFID";
		#endregion
		
		/// <summary>
		/// Instantiates the NaNamedLocality class with an existing feature.
		/// </summary>
		/// <param name="feature"></param>
		public NaNamedLocality(Feature feature)
			:base(feature)
		{
		}
		
		/// <summary>
		/// FID Reference to table 'LM_AD_MUTPERIMETER'
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_FID_AD_MUTPERIMETER)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_AD_MUTPERIMETER)]
		public long? AdMutperimeterFID
		{
			get
			{
    			// A database null is returned as null rather than as the column's default value,
    			// so callers can tell an unset reference from a stored FID.
    			var gridAttribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
    			return gridAttribute.IsDBNull ? (long?) null : gridAttribute.ValueLong;
			}
			set
			{
				var gridAttribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
				// The nullable value is passed through unchanged; whether null is stored as a
				// database null is up to the attribute's Value setter.
				gridAttribute.Value = value;
			}
		}
		
		/// <summary>
		/// FID Reference to table 'LM_ND_NUMBER_DOMAIN'
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_FID_IDENTND)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_IDENTND)]
		public long? IdentndFID
		{
			get
			{
    			var gridAttribute = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
    			return gridAttribute.IsDBNull ? (long?) null : gridAttribute.ValueLong;
			}
			set
			{
				var gridAttribute = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
				gridAttribute.Value = value;
			}
		}
		
		/// <summary>
		/// GRUDA-Nummer [Agis]
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_GRUDA_NUMBER)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_GRUDA_NUMBER)]
		public double? GrudaNumber
		{
			get
			{
    			var gridAttribute = Feature.Attributes[ATTRIBUTE_GRUDA_NUMBER];
    			// This number is held as a double, unlike the long references, so whole-number
    			// comparisons should allow for floating-point storage.
    			return gridAttribute.IsDBNull ? (double?) null : gridAttribute.ValueDouble;
			}
			set
			{
				var gridAttribute = Feature.Attributes[ATTRIBUTE_GRUDA_NUMBER];
				gridAttribute.Value = value;
			}
		}
		
		/// <summary>
		/// Reference to table 'VAL_HERKUNFT_NAMEN'
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_ID_NAME_ORIGIN)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_NAME_ORIGIN)]
		public long? NameOriginID
		{
			get
			{
    			var gridAttribute = Feature.Attributes[ATTRIBUTE_ID_NAME_ORIGIN];
    			return gridAttribute.IsDBNull ? (long?) null : gridAttribute.ValueLong;
			}
			set
			{
				var gridAttribute = Feature.Attributes[ATTRIBUTE_ID_NAME_ORIGIN];
				gridAttribute.Value = value;
			}
		}
		
		/// <summary>
		/// Name [Agis]
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_NL_NAME)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_NL_NAME)]
		public string NlName
		{
			get
			{
    			var gridAttribute = Feature.Attributes[ATTRIBUTE_NL_NAME];
    			// A null column gives null here, never an empty string.
    			return gridAttribute.IsDBNull ? null : gridAttribute.ValueString;
			}
			set
			{
				var gridAttribute = Feature.Attributes[ATTRIBUTE_NL_NAME];
				gridAttribute.Value = value;
			}
		}
		
		/// <summary>
		/// Flur-Name-Nummer (TML)
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_NL_NUMBER)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_NL_NUMBER)]
		public string NlNumber
		{
			get
			{
    			var gridAttribute = Feature.Attributes[ATTRIBUTE_NL_NUMBER];
    			return gridAttribute.IsDBNull ? null : gridAttribute.ValueString;
			}
			set
			{
				var gridAttribute = Feature.Attributes[ATTRIBUTE_NL_NUMBER];
				gridAttribute.Value = value;
			}
		}
		
		/// <summary>
		/// UFID Grundstück
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_UFID)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
		public long? UFID
		{
			get
			{
    			var gridAttribute = Feature.Attributes[ATTRIBUTE_UFID];
    			return gridAttribute.IsDBNull ? (long?) null : gridAttribute.ValueLong;
			}
			set
			{
				var gridAttribute = Feature.Attributes[ATTRIBUTE_UFID];
				gridAttribute.Value = value;
			}
		}
		
		#region Relationships
		/// <summary>
		/// Parent 'AD_MUTPERIMETER'
		/// </summary>
		/// <returns></returns>
		[ParentRelation("LM_AD_MUTPERIMETER", "FID", "FID_AD_MUTPERIMETER")]
		public AdMutperimeter GetAdMutperimeter()
		{
			// With no reference stored, no lookup is made and null is returned.
			if (!AdMutperimeterFID.HasValue)
			{
				return null;
			}
			// Loads the parent row whose FID equals this reference; the ParentRelation attribute
			// above names the same table and columns and must stay in step with this call.
			return Get<AdMutperimeter>(Connection, "LM_AD_MUTPERIMETER", AdMutperimeterFID.Value);
		}
		
		/// <summary>
		/// Parent 'LM_ND_NUMBER_DOMAIN'
		/// </summary>
		/// <returns></returns>
		[ParentRelation("LM_ND_NUMBER_DOMAIN", "FID", "FID_IDENTND")]
		public NdNumberDomain GetNdNumberDomain()
		{
			// With no number-domain reference stored, no lookup is made and null is returned.
			if (!IdentndFID.HasValue)
			{
				return null;
			}
			return Get<NdNumberDomain>(Connection, "LM_ND_NUMBER_DOMAIN", IdentndFID.Value);
		}
		
		/// <summary>
		/// Child Labels 'NA_NAMED_LOCALITY_TBL'
		/// </summary>
		/// <returns></returns>
		[ChildRelation("LM_NA_NAMED_LOCALITY_TBL", "FID_PARENT", "FID", RelationType.Manuel)]
		public FeatureItemCollection<NaNamedLocalityLabel> GetNaNamedLocalityLabels()
		{
			// Labels are matched by their FID_PARENT column against this feature's FID, so a
			// feature with no labels yields whatever the base query returns for no rows.
			var collection = Get<NaNamedLocalityLabel, FeatureItemCollection<NaNamedLocalityLabel>>(Connection, "LM_NA_NAMED_LOCALITY_TBL", "FID_PARENT", FID);
			return collection;
		}

		#endregion
		
		/// <summary>
		/// Is the FeatureClass valid (by FeatureClass)
		/// </summary>
		/// <param name="featureClass"></param>
		/// <returns></returns>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			// A null class is treated as not matching instead of throwing, so callers get false.
			if (featureClass == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			// The guard skips building the format string when debug logging is off.
			if (Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			}
			// Class names are compared ignoring case with invariant culture, so
			// "lm_na_named_locality" also matches.
			return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		
		/// <summary>
		/// Is the Feature valid for this type
		/// </summary>
		/// <param name="feature"></param>
		/// <returns></returns>
		public static bool IsValidFeature(Feature feature)
		{        
			// A null feature is reported as invalid rather than raising an exception.
			if (feature == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			if (Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
			}
			// Only the name of the feature's class is checked; the feature's attribute values are
			// not inspected.
			return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		
		/// <summary>
		/// Create a new instance of NaNamedLocality
		/// </summary>
		/// <param name="connection"></param>
		/// <returns></returns>
		public static NaNamedLocality CreateNew(TBConnection connection)
		{
			// The connection is checked first so a missing connection gives ArgumentNullException
			// instead of a failure inside the indexer.
			if (connection == null) {
				throw new ArgumentNullException("connection");
			}
			var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			// A schema without this class gets a FeatureClassNotFoundException naming the class,
			// rather than a null reference later.
			if (featureClass == null)
			{
				throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
			}
			// The feature is created through its class, and the wrapper only holds it; any saving
			// is left to the caller.
			var feature = featureClass.CreateFeature();
			return new NaNamedLocality(feature);
		}
		
		/// <summary>
		/// Returns NaNamedLocality by the given FID
		/// </summary>
		/// <param name="connection">Connection to the database</param>
		/// <param name="fid">FID of the feature</param>
		/// <returns>Returns NaNamedLocality or null</returns>
		public static new NaNamedLocality Get(TBConnection connection, long fid)
		{
			// The new modifier hides the base Get, so this typed version is chosen whenever it is
			// called through this class.
			var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			var feature = featureClass.GetFeature(fid);
			// An FID with no matching row gives null, not an exception.
			if (feature == null)
			{
				return null;
			}
			return new NaNamedLocality(feature);
		}
		
		/// <summary>
		/// Returns the NaNamedLocality by fids
		/// </summary>
		/// <param name="connection"></param>
		/// <param name="fids"></param>
		/// <returns></returns>
		public static FeatureItemCollection<NaNamedLocality> Get(TBConnection connection, long[] fids)
		{
			// Delegates the multi-FID lookup to the base helper for this class name.
			return FeatureItem.Get<NaNamedLocality, FeatureItemCollection<NaNamedLocality>>(connection, FEATURE_CLASS_NAME, fids);
		}

	}
}
