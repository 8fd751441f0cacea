using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;

namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// Named objects (name interim solution)
	/// </summary>
	[FeatureItem(FEATURE_CLASS_NAME)]
	public class NaPlaceName: PolygonFeatureItem
	{
		private static readonly ILog Log = LogManager.GetLogger(typeof(NaPlaceName));
	
		#region Constants
		
		/// <summary> Name of the feature class </summary>
		public const string FEATURE_CLASS_NAME = "LM_NA_PLACE_NAME";
		
		/// <summary> Category for flagging the object (local, task, etc.) (fromRFP) </summary>
		public const string ATTRIBUTE_CATEGORY = "CATEGORY";
		
		/// <summary> FID Reference to table 'LM_AD_MUTPERIMETER' </summary>
		public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";
		
		/// <summary> FID Reference to table 'LM_ND_NUMBER_DOMAIN' </summary>
		public const string ATTRIBUTE_FID_IDENTND = "FID_IDENTND";
		
		/// <summary> GRUDA-Nummer [Agis] </summary>
		public const string ATTRIBUTE_GRUDA_NUMBER = "GRUDA_NUMBER";
		
		/// <summary> Reference to table 'VAL_HERKUNFT_NAMEN' </summary>
		public const string ATTRIBUTE_ID_NAME_ORIGIN = "ID_NAME_ORIGIN";
		
		/// <summary> Name [AGIS] </summary>
		public const string ATTRIBUTE_PL_NAME = "PL_NAME";
		
		/// <summary> Flur-Name-Nummer (TML) </summary>
		public const string ATTRIBUTE_PL_NUMBER = "PL_NUMBER";
		
		/// <summary> UFID Grundstück </summary>
		public const string ATTRIBUTE_UFID = "UFID";
		#endregion
		
		/// <summary>
		/// Instantiates the NaPlaceName class with an existing feature.
		/// </summary>
		/// <param name="feature"></param>
		public NaPlaceName(Feature feature)
			:base(feature)
		{
		}
		
		/// <summary>
		/// Category for flagging the object (local, task, etc.) (fromRFP)
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_CATEGORY)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_CATEGORY)]
		public string Category
		{
			// Unlike the named locality, this wrapper carries a polygon base and an extra category
			// column.
			get
			{
    			var gridAttribute = Feature.Attributes[ATTRIBUTE_CATEGORY];
    			// A null category reads as null, never as an empty string.
    			return gridAttribute.IsDBNull ? null : gridAttribute.ValueString;
			}
			set
			{
				var gridAttribute = Feature.Attributes[ATTRIBUTE_CATEGORY];
				gridAttribute.Value = value;
			}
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
    			var gridAttribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
    			// A database null is returned as null so an unset perimeter reference is
    			// distinguishable from a stored FID.
    			return gridAttribute.IsDBNull ? (long?) null : gridAttribute.ValueLong;
			}
			set
			{
				var gridAttribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
				// The nullable value is handed to the attribute unchanged.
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
    			// Held as a double rather than a long, so exact equality on whole numbers depends
    			// on floating-point storage.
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
		/// Name [AGIS]
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_PL_NAME)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_PL_NAME)]
		public string PlName
		{
			get
			{
    			var gridAttribute = Feature.Attributes[ATTRIBUTE_PL_NAME];
    			// A null name column gives null here.
    			return gridAttribute.IsDBNull ? null : gridAttribute.ValueString;
			}
			set
			{
				var gridAttribute = Feature.Attributes[ATTRIBUTE_PL_NAME];
				gridAttribute.Value = value;
			}
		}
		
		/// <summary>
		/// Flur-Name-Nummer (TML)
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_PL_NUMBER)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_PL_NUMBER)]
		public string PlNumber
		{
			get
			{
    			var gridAttribute = Feature.Attributes[ATTRIBUTE_PL_NUMBER];
    			return gridAttribute.IsDBNull ? null : gridAttribute.ValueString;
			}
			set
			{
				var gridAttribute = Feature.Attributes[ATTRIBUTE_PL_NUMBER];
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
			// With no perimeter reference stored, no query is made and null is returned.
			if (!AdMutperimeterFID.HasValue)
			{
				return null;
			}
			// The ParentRelation attribute above and this lookup must name the same table and key
			// columns.
			return Get<AdMutperimeter>(Connection, "LM_AD_MUTPERIMETER", AdMutperimeterFID.Value);
		}
		
		/// <summary>
		/// Parent 'LM_ND_NUMBER_DOMAIN'
		/// </summary>
		/// <returns></returns>
		[ParentRelation("LM_ND_NUMBER_DOMAIN", "FID", "FID_IDENTND")]
		public NdNumberDomain GetNdNumberDomain()
		{
			// With no number-domain reference, null is returned without a lookup.
			if (!IdentndFID.HasValue)
			{
				return null;
			}
			return Get<NdNumberDomain>(Connection, "LM_ND_NUMBER_DOMAIN", IdentndFID.Value);
		}
		
		/// <summary>
		/// Child Labels 'NA_PLACE_NAME_TBL'
		/// </summary>
		/// <returns></returns>
		[ChildRelation("LM_NA_PLACE_NAME_TBL", "FID_PARENT", "FID", RelationType.Manuel)]
		public FeatureItemCollection<NaPlaceNameLabel> GetNaPlaceNameLabels()
		{
			// Labels are found by FID_PARENT equal to this feature's FID; the same table name
			// appears in the ChildRelation attribute and both must match.
			var collection = Get<NaPlaceNameLabel, FeatureItemCollection<NaPlaceNameLabel>>(this.Connection, "LM_NA_PLACE_NAME_TBL", "FID_PARENT", this.FID);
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
			// A null class is treated as not matching, returning false.
			if (featureClass == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			// The check avoids formatting the debug message when debug logging is off.
			if (Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			}
			// The comparison ignores case using invariant culture rules.
			return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		
		/// <summary>
		/// Is the Feature valid for this type
		/// </summary>
		/// <param name="feature"></param>
		/// <returns></returns>
		public static bool IsValidFeature(Feature feature)
		{        
			// A null feature is reported as invalid instead of throwing.
			if (feature == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			if (Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
			}
			// Only the class name decides validity; the polygon geometry is not checked.
			return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		
		/// <summary>
		/// Create a new instance of NaPlaceName
		/// </summary>
		/// <param name="connection"></param>
		/// <returns></returns>
		public static NaPlaceName CreateNew(TBConnection connection)
		{
			// The null check runs first so a missing connection yields ArgumentNullException.
			if (connection == null) {
				throw new ArgumentNullException("connection");
			}
			var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			// A schema lacking this class raises FeatureClassNotFoundException with the class
			// name.
			if (featureClass == null)
			{
				throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
			}
			var feature = featureClass.CreateFeature();
			return new NaPlaceName(feature);
		}
		
		/// <summary>
		/// Returns NaPlaceName by the given FID
		/// </summary>
		/// <param name="connection">Connection to the database</param>
		/// <param name="fid">FID of the feature</param>
		/// <returns>Returns NaPlaceName or null</returns>
		public static new NaPlaceName Get(TBConnection connection, long fid)
		{
			// The new modifier hides the base Get so callers through this class receive the typed
			// wrapper.
			var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			var feature = featureClass.GetFeature(fid);
			// An FID with no row gives null rather than an exception.
			if (feature == null)
			{
				return null;
			}
			return new NaPlaceName(feature);
		}
		
		/// <summary>
		/// Returns the NaPlaceName by fids
		/// </summary>
		/// <param name="connection"></param>
		/// <param name="fids"></param>
		/// <returns></returns>
		public static FeatureItemCollection<NaPlaceName> Get(TBConnection connection, long[] fids)
		{
			// Delegates the multi-FID lookup to the base helper for this class name.
			return FeatureItem.Get<NaPlaceName, FeatureItemCollection<NaPlaceName>>(connection, FEATURE_CLASS_NAME, fids);
		}

	}
}
