/*
 * Wraps one feature of the "LM_OW_RE_PROJ_L" line class as a typed object whose properties read
 * and write named columns of the feature's row. Each accessor casts Feature to Row and looks the
 * column up by its constant on every call, so nothing is cached and reads see the row's current
 * values. The static helpers are the usual entry points: CreateNew adds a feature to the class,
 * Get wraps one or many existing features by FID, and IsValidFeature checks a feature's class name
 * before wrapping it.
 */
#region Auto Generated Code
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

namespace BELDERIX.IM.CH.LandCH.API
{
	[FeatureItemAttribute(FEATURE_CLASS_NAME)]
	public class OwReProjectLine: LineStringFeatureItem
	{
		// public constants referring to names in DB
		public const string FEATURE_CLASS_NAME = "LM_OW_RE_PROJ_L";

		/// <summary>
		/// Each column name is used by both the property attributes and the accessors below, so
		/// changing a constant moves reads, writes and validation together.
		/// </summary>
		public const string ATTRIBUTE_DISPLAY_OV = "DISPLAY_OV";
		public const string ATTRIBUTE_ID_LINETYPE = "ID_LINETYPE";
		public const string ATTRIBUTE_ID_VALIDITY = "ID_VALIDITY";
		public const string ATTRIBUTE_UFID = "UFID";

		// constructor
		public OwReProjectLine(Feature feature)
		: base(feature)
		{}
        // getters and setters

		[FeatureAttributeAttribute(ATTRIBUTE_DISPLAY_OV)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DISPLAY_OV)]
		public double? DisplayOv
		{
			get
			{
				// The column is looked up again on every get.
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_DISPLAY_OV];
				// IsDBNull is tested first, so a NULL column yields null and ValueDouble is read
				// only for stored values.
				return attribute.IsDBNull ? null :  (double?) attribute.ValueDouble;
			}
			set
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_DISPLAY_OV];
				// The nullable value is assigned as is, so setting null passes null to the
				// attribute, with no conversion or range check here.
				attribute.Value = value;
			}
		}

		[FeatureAttributeAttribute(ATTRIBUTE_ID_LINETYPE)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_LINETYPE)]
		public long? LinetypeID
		{
			get
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_ID_LINETYPE];
				// Same NULL rule as DisplayOv, but the value is read as a long.
				return attribute.IsDBNull ? null :  (long?) attribute.ValueLong;
			}
			set
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_ID_LINETYPE];
				attribute.Value = value;
			}
		}

		[FeatureAttributeAttribute(ATTRIBUTE_ID_VALIDITY)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_VALIDITY)]
		public long? ValidityID
		{
			get
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_ID_VALIDITY];
				return attribute.IsDBNull ? null :  (long?) attribute.ValueLong;
			}
			set
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_ID_VALIDITY];
				attribute.Value = value;
			}
		}

		[FeatureAttributeAttribute(ATTRIBUTE_UFID)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
		public long? UFID
		{
			get
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_UFID];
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
			// A null class counts as invalid and is logged instead of throwing.
			if(featureClass == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			// The check skips formatting the message when debug logging is off.
			if(Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			}
			// The comparison is invariant and ignores case, so a class named "lm_ow_re_proj_l"
			// also matches.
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
			// This applies the same name rule as IsValidFeatureClass, reached through the
			// feature's own class.
			return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		
		public static OwReProjectLine CreateNew(TBConnection connection)
		{
			if(connection == null)
			{
				throw new ArgumentNullException("connection");
			}
			// A null from the class lookup means the connection has no class by this name, and
			// that is turned into FeatureClassNotFoundException.
			var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			if(fc == null)
			{
				throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
			}
			// The wrapper holds the new feature, so later property sets write straight into its
			// row.
			var f = fc.CreateFeature();
			return new OwReProjectLine(f);
		}
		
		// get method, which returns an existing Feature as a typed Object
		public static OwReProjectLine Get(TBConnection connection, long fid)
		{
			var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			var f = fc.GetFeature(fid);
			// An FID that finds no feature yields null rather than a wrapper, so callers must test
			// the result.
			if (f == null)
			{
				return null;
			}
			return new OwReProjectLine(f);
		}

		// get method that receives an array of fids, which returns a Collection of typed Objects
		public static FeatureItemCollection<OwReProjectLine> Get(TBConnection connection, long[] fids)
		{
			// Loading is handed to the base generic Get with this class name, and each FID is
			// wrapped as this type.
			return Get<OwReProjectLine, FeatureItemCollection<OwReProjectLine>>(connection, FEATURE_CLASS_NAME, fids);
		}

		/// <summary>
		/// One logger is shared by all instances and by the static helpers.
		/// </summary>
		private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(OwReProjectLine));
	}
}
#endregion
