/*
 * Wraps one feature of the LM_LC_SINGLE_POINT_TBL label feature class and exposes its font size,
 * text style and UFID attributes as nullable longs. The accessors read and write the attributes on
 * the wrapped Feature directly. It follows the same pattern as the point class: CreateNew makes a
 * fresh feature, the Get overloads load by FID, and the validation methods match the class name
 * without regard to case. LcSinglePoint.GetLcSinglePointLabels finds these labels through their
 * parent-link attribute.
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
	[FeatureItem(FEATURE_CLASS_NAME)]
	public class LcSinglePointLabel : LabelFeatureItem 
	{
		/// <summary>
		/// The ChildRelation on LcSinglePoint refers to this constant, so renaming it changes both
		/// sides of the point-to-label link.
		/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_LC_SINGLE_POINT_TBL";
		public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
		public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
		public const string ATTRIBUTE_UFID = "UFID";
		/// <summary>
		/// Static logger used only by the two validation methods for debug output.
		/// </summary>
		static readonly ILog Log = LogManager.GetLogger(typeof(LcSinglePointLabel));

		public LcSinglePointLabel(Feature feature) : base(feature) 
		{
		}

		[FeatureAttribute(ATTRIBUTE_ID_FONTSIZE)]
		[AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_ID_FONTSIZE )]
		public long? FontsizeID 
		{
			// Returns null for a DBNull value instead of reading ValueLong; the other getters here
			// do the same.
			get
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
				if (attr.IsDBNull) return null;
				return attr.ValueLong;
			}
			// Assigns straight to the attribute; nothing in this class saves the feature
			// afterwards.
			set
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
				attr.Value = value;
			}
		}
		[FeatureAttribute(ATTRIBUTE_ID_TEXTSTYLE)]
		[AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_ID_TEXTSTYLE )]
		public long? TextstyleID 
		{
			get
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
				if (attr.IsDBNull) return null;
				return attr.ValueLong;
			}
			set
			{
				Attribute attr = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
				attr.Value = value;
			}
		}
		[FeatureAttribute(ATTRIBUTE_UFID)]
		[AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_UFID )]
		public long? Ufid 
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
		/// <summary>
		/// Same null handling and the same case-insensitive, culture-invariant match as the point
		/// class, but against the label class name.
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

			return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase); 
		} 
		/// <summary>
		/// Static check on a raw Feature; null returns false, and "lm_lc_single_point_tbl" matches
		/// as well as the upper-case name.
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
		/// Throws ArgumentNullException for a null connection and FeatureClassNotFoundException
		/// when the label feature class is absent.
		/// </summary>
		public static LcSinglePointLabel CreateNew(TBConnection connection) 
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

			return new LcSinglePointLabel(feature);
		}
		/// <summary>
		/// Returns null when no label feature has the given FID, so callers must check the result.
		/// </summary>
		public static LcSinglePointLabel Get(TBConnection connection, long fid) 
		{
			FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);

			if (feature == null) 
			{
				return null;
			}

			return new LcSinglePointLabel(feature);
		}
		/// <summary>
		/// Hands the whole FID array to the inherited generic Get and returns the wrapped labels.
		/// </summary>
		public static FeatureItemCollection<LcSinglePointLabel> Get(TBConnection connection, long[] fids) 
		{
			return Get<LcSinglePointLabel, FeatureItemCollection<LcSinglePointLabel>>
				(
					connection, 
					FEATURE_CLASS_NAME, 
					fids
				);
		} 
	} 
}
