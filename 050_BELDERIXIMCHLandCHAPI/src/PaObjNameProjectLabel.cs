/*
 * Gives typed access to one label feature of "LM_PA_OBJ_NAME_PROJ_TBL", exposing its font size,
 * text style and UFID columns as nullable longs. Each property reads or writes the feature's row
 * by column name on every call. PaObjectNameProject loads these labels as its children through
 * their FID_PARENT column. The static helpers create a label, load labels by FID and check class
 * names with the same case-insensitive rule that IsValidFeatureClass uses.
 */
#region Auto Generated Code
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

namespace BELDERIX.IM.CH.LandCH.API
{
	[FeatureItemAttribute(FEATURE_CLASS_NAME)]
	public class PaObjNameProjectLabel: LabelFeatureItem
	{
		// public constants referring to names in DB
		public const string FEATURE_CLASS_NAME = "LM_PA_OBJ_NAME_PROJ_TBL";

		/// <summary>
		/// These constants name the columns used both by the property attributes and by the
		/// accessors.
		/// </summary>
		public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
		public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
		public const string ATTRIBUTE_UFID = "UFID";

		// constructor
		public PaObjNameProjectLabel(Feature feature)
		: base(feature)
		{}
        // getters and setters

		[FeatureAttributeAttribute(ATTRIBUTE_ID_FONTSIZE)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_FONTSIZE)]
		public long? FontsizeID
		{
			get
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_ID_FONTSIZE];
				// A NULL column gives null, and any other value is read through ValueLong.
				return attribute.IsDBNull ? null :  (long?) attribute.ValueLong;
			}
			set
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_ID_FONTSIZE];
				// The value is written without conversion, and null goes through unchanged.
				attribute.Value = value;
			}
		}

		[FeatureAttributeAttribute(ATTRIBUTE_ID_TEXTSTYLE)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_TEXTSTYLE)]
		public long? TextstyleID
		{
			get
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_ID_TEXTSTYLE];
				return attribute.IsDBNull ? null :  (long?) attribute.ValueLong;
			}
			set
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_ID_TEXTSTYLE];
				attribute.Value = value;
			}
		}

		[FeatureAttributeAttribute(ATTRIBUTE_UFID)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
		public long? Ufid
		{
			get
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_UFID];
				// UFID follows the same NULL-to-null rule as the other ID columns.
				return attribute.IsDBNull ? null :  (long?) attribute.ValueLong;
			}
			set
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_UFID];
				attribute.Value = value;
			}
		}

		// method overrides from Autodesk.Map.IM.Modules.Common.API.FeatureItem

		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			if(featureClass == null)
			{
				// A null class is logged and reported as invalid instead of throwing.
				Log.Debug("argument is null");
				return false;
			}
			if(Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			}
			// The match ignores case under invariant culture, so "lm_pa_obj_name_proj_tbl" is
			// accepted.
			return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		
		public static bool IsValidFeature(Feature feature)
		{
			if(feature == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			if(Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
			}
			// This uses the same name test as IsValidFeatureClass, applied to the feature's class.
			return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		
		public static PaObjNameProjectLabel CreateNew(TBConnection connection)
		{
			if(connection == null)
			{
				throw new ArgumentNullException("connection");
			}
			// A missing class in this connection surfaces as FeatureClassNotFoundException, not as
			// a null result.
			var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			if(fc == null)
			{
				throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
			}
			// Properties set on the returned wrapper write into this new feature.
			var f = fc.CreateFeature();
			return new PaObjNameProjectLabel(f);
		}
		
		// get method, which returns an existing Feature as a typed Object
		public static PaObjNameProjectLabel Get(TBConnection connection, long fid)
		{
			var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			var f = fc.GetFeature(fid);
			// An unknown FID returns null, so callers must check before using the result.
			if (f == null)
			{
				return null;
			}
			return new PaObjNameProjectLabel(f);
		}

		// get method that receives an array of fids, which returns a Collection of typed Objects
		public static FeatureItemCollection<PaObjNameProjectLabel> Get(TBConnection connection, long[] fids)
		{
			// The base generic Get loads the FIDs from this class and wraps each one as a label.
			return Get<PaObjNameProjectLabel, FeatureItemCollection<PaObjNameProjectLabel>>(connection, FEATURE_CLASS_NAME, fids);
		}

		/// <summary>
		/// The logger is static, so all instances and the static helpers share it.
		/// </summary>
		private static log4net.ILog Log = log4net.LogManager.GetLogger(typeof(PaObjNameProjectLabel));
	}
}
#endregion
