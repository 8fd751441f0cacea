/*
 * Wraps one feature of the LM_BU_HOUSE_ENTRANCE_TBL label class, which holds the text labels of
 * house entrances and links back to its entrance through the FID_PARENT column. Its three
 * properties map database nulls to C# null and write values straight into the wrapped Feature. The
 * static methods check, create and load features of this class through a TBConnection in the same
 * way as for house entrances.
 */
using System;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using log4net;
namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// Keep this class name identical to FEATURE_CLASS_NAME, which the validation and factory
	/// methods use.
	/// </summary>
	[FeatureItem("LM_BU_HOUSE_ENTRANCE_TBL")]
	public class BuHouseEntranceLabel : LabelFeatureItem 
	{
	    public const string FEATURE_CLASS_NAME = "LM_BU_HOUSE_ENTRANCE_TBL";

		public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
		public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
		public const string ATTRIBUTE_UFID = "UFID";


		public BuHouseEntranceLabel(Feature feature) : base(feature)
	    {
	    }

		[FeatureAttribute("ID_FONTSIZE")]
		[AttributeValidationRule("LM_BU_HOUSE_ENTRANCE_TBL", "ID_FONTSIZE")]
		public long? FontsizeID
		{
			// Returns null for an empty column, otherwise the value read through ValueLong.
			get { 
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];

				if (attribute.IsDBNull)
				{
					return null;
				}
				
				return attribute.ValueLong;
			}
			// Writes the value, null included, onto the in-memory Feature with no check.
			set {
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];

				attribute.Value = value;
			}
		}
		[FeatureAttribute("ID_TEXTSTYLE")]
		[AttributeValidationRule("LM_BU_HOUSE_ENTRANCE_TBL", "ID_TEXTSTYLE")]
		public long? TextstyleID
		{
			get { 
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];

				if (attribute.IsDBNull)
				{
					return null;
				}
				
				return attribute.ValueLong;
			}
			set {
				Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];

				attribute.Value = value;
			}
		}
		[FeatureAttribute("UFID")]
		[AttributeValidationRule("LM_BU_HOUSE_ENTRANCE_TBL", "UFID")]
		public long? Ufid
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
	    /// Logger shared by the static methods and all label instances.
	    /// </summary>
	    private static ILog Log = LogManager.GetLogger(typeof(BuHouseEntranceLabel));

		/// <summary>
		/// Null logs and returns false; otherwise the names are compared ignoring case, so
		/// "lm_bu_house_entrance_tbl" passes.
		/// </summary>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			if (featureClass == null)
			{
				Log.Debug("argument is null");
				return false;
			}

			if (Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			}

			return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Static test on a raw Feature before wrapping it, using the same case-insensitive name
		/// comparison.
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
		/// Throws on a null connection or a missing feature class, then creates the feature and
		/// wraps it.
		/// </summary>
		public static BuHouseEntranceLabel CreateNew(TBConnection connection)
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
			return new BuHouseEntranceLabel(feature);
		}

		/// <summary>
		/// Returns null when no feature comes back for the FID.
		/// </summary>
		public static BuHouseEntranceLabel Get(TBConnection connection, long fid)
		{
			FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			Feature feature = fc.GetFeature(fid);

			if (feature == null)
			{
				return null;
			}

			return new BuHouseEntranceLabel(feature);
		}

	
		/// <summary>
		/// Loads several labels by FID in one call and returns them as a typed collection.
		/// </summary>
		public static FeatureItemCollection<BuHouseEntranceLabel> Get(TBConnection connection, long[] fids)
		{
			return (FeatureItemCollection<BuHouseEntranceLabel>)FeatureItem.Get<BuHouseEntranceLabel, FeatureItemCollection<BuHouseEntranceLabel>>(connection, FEATURE_CLASS_NAME, fids);
		}

    }
}
