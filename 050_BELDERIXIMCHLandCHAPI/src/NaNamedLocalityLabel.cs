using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;

namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// The FeatureItem attribute ties this wrapper to the label table, the same name the parent's
	/// child relation queries by FID_PARENT.
	/// </summary>
	[FeatureItem(FEATURE_CLASS_NAME)]
	public class NaNamedLocalityLabel: LabelFeatureItem
	{
		private static ILog Log = LogManager.GetLogger(typeof(NaNamedLocalityLabel));
	
		#region Constants
		
		/// <summary> Name of the feature class </summary>
		public const string FEATURE_CLASS_NAME = "LM_NA_NAMED_LOCALITY_TBL";
		
		/// <summary> Reference to table 'VAL_FONTSIZE' </summary>
		public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
		
		/// <summary> Reference to table 'VAL_TEXTSTYLE' </summary>
		public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
		
		/// <summary> Label size </summary>
		public const string ATTRIBUTE_LABELSIZE = "LABELSIZE";
		
		/// <summary> UFID Grundstück </summary>
		public const string ATTRIBUTE_UFID = "UFID";
		#endregion
		
		/// <summary>
		/// Instantiates the NaNamedLocalityLabel class with an existing feature.
		/// </summary>
		/// <param name="feature"></param>
		public NaNamedLocalityLabel(Feature feature)
			:base(feature)
		{
		}
		
		/// <summary>
		/// Reference to table 'VAL_FONTSIZE'
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_ID_FONTSIZE)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_FONTSIZE)]
		public long? FontsizeID
		{
			get
			{
    			var gridAttribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
    			// A database null is returned as null so an unset font size reference is not read
    			// as 0.
    			return gridAttribute.IsDBNull ? (long?) null : gridAttribute.ValueLong;
			}
			set
			{
				var gridAttribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
				gridAttribute.Value = value;
			}
		}
		
		/// <summary>
		/// Reference to table 'VAL_TEXTSTYLE'
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_ID_TEXTSTYLE)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_TEXTSTYLE)]
		public long? TextstyleID
		{
			get
			{
    			var gridAttribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
    			return gridAttribute.IsDBNull ? (long?) null : gridAttribute.ValueLong;
			}
			set
			{
				var gridAttribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
				gridAttribute.Value = value;
			}
		}
		
		/// <summary>
		/// Label size
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_LABELSIZE)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_LABELSIZE)]
		public long? Labelsize
		{
			get
			{
    			var gridAttribute = Feature.Attributes[ATTRIBUTE_LABELSIZE];
    			// An unset label size reads as null rather than 0.
    			return gridAttribute.IsDBNull ? (long?) null : gridAttribute.ValueLong;
			}
			set
			{
				var gridAttribute = Feature.Attributes[ATTRIBUTE_LABELSIZE];
				gridAttribute.Value = value;
			}
		}
		
		/// <summary>
		/// UFID Grundstück
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_UFID)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
		public long? Ufid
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
		
		/// <summary>
		/// Is the FeatureClass valid (by FeatureClass)
		/// </summary>
		/// <param name="featureClass"></param>
		/// <returns></returns>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			// A null class gives false instead of an exception.
			if (featureClass == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			// Checking IsDebugEnabled first avoids formatting the message when debug logging is
			// off.
			if (Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			}
			// Matching ignores case with invariant culture, so the table name may come back in any
			// casing.
			return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		
		/// <summary>
		/// Is the Feature valid for this type
		/// </summary>
		/// <param name="feature"></param>
		/// <returns></returns>
		public static bool IsValidFeature(Feature feature)
		{        
			if (feature == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			if (Log.IsDebugEnabled)
			{
				// The feature class object is logged as it is, so the text shown depends on its
				// ToString.
				Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
			}
			return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		
		/// <summary>
		/// Create a new instance of NaNamedLocalityLabel
		/// </summary>
		/// <param name="connection"></param>
		/// <returns></returns>
		public static NaNamedLocalityLabel CreateNew(TBConnection connection)
		{
			// The connection is checked before the class lookup so a null connection gives
			// ArgumentNullException.
			if (connection == null) {
				throw new ArgumentNullException("connection");
			}
			var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			// A schema without the label table raises FeatureClassNotFoundException naming it.
			if (featureClass == null)
			{
				throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
			}
			var feature = featureClass.CreateFeature();
			return new NaNamedLocalityLabel(feature);
		}
		
		/// <summary>
		/// Returns NaNamedLocalityLabel by the given FID
		/// </summary>
		/// <param name="connection">Connection to the database</param>
		/// <param name="fid">FID of the feature</param>
		/// <returns>Returns NaNamedLocalityLabel or null</returns>
		public static new NaNamedLocalityLabel Get(TBConnection connection, long fid)
		{
			var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			var feature = featureClass.GetFeature(fid);
			// Returns null when no label row has this FID.
			if (feature == null)
			{
				return null;
			}
			return new NaNamedLocalityLabel(feature);
		}
		
		/// <summary>
		/// Returns the NaNamedLocalityLabel by fids
		/// </summary>
		/// <param name="connection"></param>
		/// <param name="fids"></param>
		/// <returns></returns>
		public static FeatureItemCollection<NaNamedLocalityLabel> Get(TBConnection connection, long[] fids)
		{
			// Loads all labels for the given FIDs through the shared base helper.
			return FeatureItem.Get<NaNamedLocalityLabel, FeatureItemCollection<NaNamedLocalityLabel>>(connection, FEATURE_CLASS_NAME, fids);
		}

	}
}
