/*
 * Wraps one feature of the LM_BU_HOUSE_ENTRANCE point feature class in a typed object, so callers
 * read and write its columns as C# properties instead of looking up attributes by name. Every
 * property getter maps a database null to C# null and otherwise returns the typed value, while
 * setters write straight into the wrapped Feature's attributes. Parent lookups follow the FID_*
 * foreign keys of this feature, and child lookups query other feature classes for rows whose
 * FID_BU_HOUSE_ENTRANCE or FID_PARENT equals this feature's FID. Static factories create or load
 * features through a TBConnection, and nothing in this class saves changes.
 */
using System;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using log4net;
namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// The class name in this attribute is separate from FEATURE_CLASS_NAME, which the validation
	/// and factory methods below use, so the two must be changed together.
	/// </summary>
	[FeatureItem("LM_BU_HOUSE_ENTRANCE")]
	public class BuHouseEntrance : PointFeatureItem 
	{
	    public const string FEATURE_CLASS_NAME = "LM_BU_HOUSE_ENTRANCE";

		/// <summary>
		/// Keys into Feature.Attributes; the FeatureAttribute and AttributeValidationRule
		/// annotations repeat the same column names as literals, so renaming a column means editing
		/// both places.
		/// </summary>
		public const string ATTRIBUTE_ADDRESS_CODE = "ADDRESS_CODE";
		public const string ATTRIBUTE_CHANGING = "CHANGING";
		public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";
		public const string ATTRIBUTE_FID_BU_BUILDING = "FID_BU_BUILDING";
		public const string ATTRIBUTE_FID_LO_LOCATION = "FID_LO_LOCATION";
		public const string ATTRIBUTE_HOUSE_LEVEL = "HOUSE_LEVEL";
		public const string ATTRIBUTE_HOUSE_NUMBER = "HOUSE_NUMBER";
		public const string ATTRIBUTE_ID_APPROVAL = "ID_APPROVAL";
		public const string ATTRIBUTE_ID_STATE = "ID_STATE";
		public const string ATTRIBUTE_ID_TYPE = "ID_TYPE";
		public const string ATTRIBUTE_IS_TEMPORARY_ATTRIBUTE = "IS_TEMPORARY_ATTRIBUTE";
		public const string ATTRIBUTE_OFFICIAL_DESIGNATION = "OFFICIAL_DESIGNATION";
		public const string ATTRIBUTE_POLICE_NUMBER = "POLICE_NUMBER";
		public const string ATTRIBUTE_REGBL_EDID = "REGBL_EDID";
		public const string ATTRIBUTE_UFID = "UFID";


		/// <summary>
		/// Wraps the given feature as is; this constructor does no class check of its own, and
		/// IsValidFeatureClass is the override that compares class names.
		/// </summary>
		public BuHouseEntrance(Feature feature) : base(feature)
	    {
	    }

		[FeatureAttribute("ADDRESS_CODE")]
		[AttributeValidationRule("LM_BU_HOUSE_ENTRANCE", "ADDRESS_CODE")]
		public string AddressCode
		{
			// Each getter looks the attribute up by name on every call and checks IsDBNull first,
			// so an empty column yields null rather than a typed default such as an empty string.
			get { 
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ADDRESS_CODE];

				if (attribute.IsDBNull)
				{
					return null;
				}
				
				return attribute.ValueString;
			}
			// Assigns the value, null included, directly to the attribute with no conversion or
			// validation here; the change stays on the in-memory Feature.
			set {
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ADDRESS_CODE];

				attribute.Value = value;
			}
		}
		[FeatureAttribute("CHANGING")]
		[AttributeValidationRule("LM_BU_HOUSE_ENTRANCE", "CHANGING")]
		public double? Changing
		{
			// Read through ValueDouble, so the property is a double? and a null column comes back
			// as null rather than 0.
			get { 
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_CHANGING];

				if (attribute.IsDBNull)
				{
					return null;
				}
				
				return attribute.ValueDouble;
			}
			set {
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_CHANGING];

				attribute.Value = value;
			}
		}
		[FeatureAttribute("FID_AD_MUTPERIMETER")]
		[AttributeValidationRule("LM_BU_HOUSE_ENTRANCE", "FID_AD_MUTPERIMETER")]
		public long? AdMutperimeterFID
		{
			// Holds the parent's FID in LM_AD_MUTPERIMETER; GetAdMutperimeter reads this value to
			// load that parent.
			get { 
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];

				if (attribute.IsDBNull)
				{
					return null;
				}
				
				return attribute.ValueLong;
			}
			set {
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];

				attribute.Value = value;
			}
		}
		[FeatureAttribute("FID_BU_BUILDING")]
		[AttributeValidationRule("LM_BU_HOUSE_ENTRANCE", "FID_BU_BUILDING")]
		public long? BuBuildingFID
		{
			get { 
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_BU_BUILDING];

				if (attribute.IsDBNull)
				{
					return null;
				}
				
				return attribute.ValueLong;
			}
			set {
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_BU_BUILDING];

				attribute.Value = value;
			}
		}
		[FeatureAttribute("FID_LO_LOCATION")]
		[AttributeValidationRule("LM_BU_HOUSE_ENTRANCE", "FID_LO_LOCATION")]
		public long? LoLocationFID
		{
			get { 
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_LO_LOCATION];

				if (attribute.IsDBNull)
				{
					return null;
				}
				
				return attribute.ValueLong;
			}
			set {
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_LO_LOCATION];

				attribute.Value = value;
			}
		}
		[FeatureAttribute("HOUSE_LEVEL")]
		[AttributeValidationRule("LM_BU_HOUSE_ENTRANCE", "HOUSE_LEVEL")]
		public double? HouseLevel
		{
			get { 
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_HOUSE_LEVEL];

				if (attribute.IsDBNull)
				{
					return null;
				}
				
				return attribute.ValueDouble;
			}
			set {
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_HOUSE_LEVEL];

				attribute.Value = value;
			}
		}
		[FeatureAttribute("HOUSE_NUMBER")]
		[AttributeValidationRule("LM_BU_HOUSE_ENTRANCE", "HOUSE_NUMBER")]
		public string HouseNumber
		{
			get { 
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_HOUSE_NUMBER];

				if (attribute.IsDBNull)
				{
					return null;
				}
				
				return attribute.ValueString;
			}
			set {
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_HOUSE_NUMBER];

				attribute.Value = value;
			}
		}
		[FeatureAttribute("ID_APPROVAL")]
		[AttributeValidationRule("LM_BU_HOUSE_ENTRANCE", "ID_APPROVAL")]
		public long? ApprovalID
		{
			get { 
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_APPROVAL];

				if (attribute.IsDBNull)
				{
					return null;
				}
				
				return attribute.ValueLong;
			}
			set {
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_APPROVAL];

				attribute.Value = value;
			}
		}
		[FeatureAttribute("ID_STATE")]
		[AttributeValidationRule("LM_BU_HOUSE_ENTRANCE", "ID_STATE")]
		public long? StateID
		{
			get { 
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_STATE];

				if (attribute.IsDBNull)
				{
					return null;
				}
				
				return attribute.ValueLong;
			}
			set {
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_STATE];

				attribute.Value = value;
			}
		}
		[FeatureAttribute("ID_TYPE")]
		[AttributeValidationRule("LM_BU_HOUSE_ENTRANCE", "ID_TYPE")]
		public long? TypeID
		{
			get { 
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_TYPE];

				if (attribute.IsDBNull)
				{
					return null;
				}
				
				return attribute.ValueLong;
			}
			set {
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_TYPE];

				attribute.Value = value;
			}
		}
		/// <summary>
		/// Although named like a flag, the value is read and written as a double?, so callers
		/// compare numbers, not booleans.
		/// </summary>
		[FeatureAttribute("IS_TEMPORARY_ATTRIBUTE")]
		[AttributeValidationRule("LM_BU_HOUSE_ENTRANCE", "IS_TEMPORARY_ATTRIBUTE")]
		public double? IsTemporaryAttribute
		{
			get { 
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_IS_TEMPORARY_ATTRIBUTE];

				if (attribute.IsDBNull)
				{
					return null;
				}
				
				return attribute.ValueDouble;
			}
			set {
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_IS_TEMPORARY_ATTRIBUTE];

				attribute.Value = value;
			}
		}
		/// <summary>
		/// Read through ValueDouble like the other numeric columns, so the designation is exposed
		/// as a number, not text.
		/// </summary>
		[FeatureAttribute("OFFICIAL_DESIGNATION")]
		[AttributeValidationRule("LM_BU_HOUSE_ENTRANCE", "OFFICIAL_DESIGNATION")]
		public double? OfficialDesignation
		{
			get { 
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_OFFICIAL_DESIGNATION];

				if (attribute.IsDBNull)
				{
					return null;
				}
				
				return attribute.ValueDouble;
			}
			set {
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_OFFICIAL_DESIGNATION];

				attribute.Value = value;
			}
		}
		[FeatureAttribute("POLICE_NUMBER")]
		[AttributeValidationRule("LM_BU_HOUSE_ENTRANCE", "POLICE_NUMBER")]
		public string PoliceNumber
		{
			get { 
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_POLICE_NUMBER];

				if (attribute.IsDBNull)
				{
					return null;
				}
				
				return attribute.ValueString;
			}
			set {
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_POLICE_NUMBER];

				attribute.Value = value;
			}
		}
		[FeatureAttribute("REGBL_EDID")]
		[AttributeValidationRule("LM_BU_HOUSE_ENTRANCE", "REGBL_EDID")]
		public double? RegblEdid
		{
			get { 
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_REGBL_EDID];

				if (attribute.IsDBNull)
				{
					return null;
				}
				
				return attribute.ValueDouble;
			}
			set {
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_REGBL_EDID];

				attribute.Value = value;
			}
		}
		[FeatureAttribute("UFID")]
		[AttributeValidationRule("LM_BU_HOUSE_ENTRANCE", "UFID")]
		public long? UFID
		{
			get { 
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];

				if (attribute.IsDBNull)
				{
					return null;
				}
				
				return attribute.ValueLong;
			}
			set {
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];

				attribute.Value = value;
			}
		}

		/// <summary>
		/// Loads every LM_BU_HOUSE_DESCRIPTION feature whose FID_BU_HOUSE_ENTRANCE column equals
		/// this entrance's FID; the query column is passed explicitly in the call below.
		/// </summary>
		[ChildRelation("LM_BU_HOUSE_DESCRIPTION", "FID", "FID", RelationType.Composition)]
		public FeatureItemCollection<BuHouseDescription> GetBuHouseDescriptions()
		{
			var result = (FeatureItemCollection<BuHouseDescription>)FeatureItem.Get<BuHouseDescription, FeatureItemCollection<BuHouseDescription>>(Connection, "LM_BU_HOUSE_DESCRIPTION", "FID_BU_HOUSE_ENTRANCE", FID);
			return result;
		}

		public long GetBuHouseDescriptionsCount()
		{
			// Counts matching rows without loading them; for FID 42 the filter becomes
			// "FID_BU_HOUSE_ENTRANCE" = 42 with the column name in double quotes.
			return this.Connection.FeatureClasses["LM_BU_HOUSE_DESCRIPTION"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_BU_HOUSE_ENTRANCE", FID));
		}

		[ParentRelation("LM_AD_MUTPERIMETER", "FID", "FID_AD_MUTPERIMETER")]
		public AdMutperimeter GetAdMutperimeter()
		{
			// Without a stored foreign key there is no parent to look up, so null is returned and
			// no query runs.
			if (!AdMutperimeterFID.HasValue)
			{
				return null;
			}
			// The generic Get returns a base item, so the result is cast to the concrete parent
			// type.
			return (AdMutperimeter)FeatureItem.Get<AdMutperimeter>(Connection, "LM_AD_MUTPERIMETER", AdMutperimeterFID.Value);
		}

		[ParentRelation("LM_BU_BUILDING", "FID", "FID_BU_BUILDING")]
		public BuBuilding GetBuBuilding()
		{
			if (!BuBuildingFID.HasValue)
			{
				return null;
			}
			return (BuBuilding)FeatureItem.Get<BuBuilding>(Connection, "LM_BU_BUILDING", BuBuildingFID.Value);
		}

		[ParentRelation("LM_LO_LOCATION", "FID", "FID_LO_LOCATION")]
		public LoLocation GetLoLocation()
		{
			if (!LoLocationFID.HasValue)
			{
				return null;
			}
			return (LoLocation)FeatureItem.Get<LoLocation>(Connection, "LM_LO_LOCATION", LoLocationFID.Value);
		}

		[ChildRelation("LM_BU_HOUSE_NAME", "FID", "FID", RelationType.Composition)]
		public FeatureItemCollection<BuHouseName> GetBuHouseNames()
		{
			// Same pattern as GetBuHouseDescriptions, filtering LM_BU_HOUSE_NAME on
			// FID_BU_HOUSE_ENTRANCE = FID.
			var result = (FeatureItemCollection<BuHouseName>)FeatureItem.Get<BuHouseName, FeatureItemCollection<BuHouseName>>(Connection, "LM_BU_HOUSE_NAME", "FID_BU_HOUSE_ENTRANCE", FID);
			return result;
		}

		public long GetBuHouseNamesCount()
		{
			// Builds the same quoted filter as GetBuHouseDescriptionsCount but counts rows in
			// LM_BU_HOUSE_NAME.
			return this.Connection.FeatureClasses["LM_BU_HOUSE_NAME"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_BU_HOUSE_ENTRANCE", FID));
		}

		/// <summary>
		/// Labels are linked through their FID_PARENT column, not FID_BU_HOUSE_ENTRANCE, and unlike
		/// the other child lists this one has no matching count method.
		/// </summary>
		[ChildRelation("LM_BU_HOUSE_ENTRANCE_TBL", "FID_PARENT", "FID", RelationType.Composition)]
		public FeatureItemCollection<BuHouseEntranceLabel> GetBuHouseEntranceLabels()
		{
			var result = (FeatureItemCollection<BuHouseEntranceLabel>)FeatureItem.Get<BuHouseEntranceLabel, FeatureItemCollection<BuHouseEntranceLabel>>(Connection, "LM_BU_HOUSE_ENTRANCE_TBL", "FID_PARENT", FID);
			return result;
		}

	    /// <summary>
	    /// One logger is shared by all instances and by the static methods.
	    /// </summary>
	    private static readonly ILog Log = LogManager.GetLogger(typeof(BuHouseEntrance));

		/// <summary>
		/// A null class logs and returns false; otherwise the name must equal FEATURE_CLASS_NAME
		/// ignoring case, so "lm_bu_house_entrance" passes while "LM_BU_HOUSE_ENTRANCE_TBL" fails.
		/// </summary>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			if (featureClass == null)
			{
				Log.Debug("argument is null");
				return false;
			}

			// Guarding with IsDebugEnabled skips formatting the message when debug logging is off.
			if (Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			}

			return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Lets callers test a raw Feature before wrapping it, using the same case-insensitive
		/// class-name comparison as IsValidFeatureClass.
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

			return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Checks the connection and the feature class first, throwing ArgumentNullException or
		/// FeatureClassNotFoundException, then creates a feature in the class and wraps it.
		/// </summary>
		public static BuHouseEntrance CreateNew(TBConnection connection)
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

			Feature feature = fc.CreateFeature();
			return new BuHouseEntrance(feature);
		}

		/// <summary>
		/// Looks up a single feature by FID and returns null when GetFeature returns no feature for
		/// that FID.
		/// </summary>
		public static BuHouseEntrance Get(TBConnection connection, long fid)
		{
			FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			Feature feature = fc.GetFeature(fid);

			if (feature == null)
			{
				return null;
			}

			return new BuHouseEntrance(feature);
		}

	
		/// <summary>
		/// Loads several features of this class in one call and returns them as a typed collection.
		/// </summary>
		public static FeatureItemCollection<BuHouseEntrance> Get(TBConnection connection, long[] fids)
		{
			return (FeatureItemCollection<BuHouseEntrance>)FeatureItem.Get<BuHouseEntrance, FeatureItemCollection<BuHouseEntrance>>(connection, FEATURE_CLASS_NAME, fids);
		}

    }
}
