/*
 * Wraps one record of the LM_ND_NUMBER_DOMAIN_TBL feature class as a typed label item, exposing
 * its font size, text style and UFID columns as nullable longs. Instances come from the static
 * factories, which create a new feature or look up existing ones by FID through the connection's
 * feature classes. Both validation methods accept a feature class only when its name equals the
 * constant, ignoring case.
 */
using System;
using log4net;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// Binds this wrapper type to the same feature class name that the validation and factory
	/// methods use.
	/// </summary>
	[FeatureItem("LM_ND_NUMBER_DOMAIN_TBL")]
	public class NdNumberDomainLabel : LabelFeatureItem
	{
		// constants
		public const string FEATURE_CLASS_NAME = "LM_ND_NUMBER_DOMAIN_TBL";
		public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
		public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
		public const string ATTRIBUTE_UFID = "UFID";

		/// <summary>
		/// One logger shared by every instance and by the static methods.
		/// </summary>
		private static ILog Log = LogManager.GetLogger(typeof(NdNumberDomainLabel));

		
		public NdNumberDomainLabel(Feature feature)
			: base(feature)
		{
		}

		[FeatureAttribute(ATTRIBUTE_ID_FONTSIZE)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_FONTSIZE)]
		public long? FontsizeID
		{
			get
			{
				// A database NULL becomes a C# null, so callers can tell a missing value from 0.
				var a = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
				if (a.IsDBNull)
					return null;
				else
					return a.ValueLong;
			}
			set
			{
				// The nullable value is handed to the attribute as is, without conversion.
				var a = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
				a.Value = value;
			}
		}

		[FeatureAttribute(ATTRIBUTE_ID_TEXTSTYLE)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_TEXTSTYLE)]
		public long? TextstyleID
		{
			get
			{
				var a = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
				if (a.IsDBNull)
					return null;
				else
					return a.ValueLong;
			}
			set
			{
				var a = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
				a.Value = value;
			}
		}

		[FeatureAttribute(ATTRIBUTE_UFID)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
		public long? Ufid
		{
			get
			{
				var a = Feature.Attributes[ATTRIBUTE_UFID];
				if (a.IsDBNull)
					return null;
				else
					return a.ValueLong;
			}
			set
			{
				var a = Feature.Attributes[ATTRIBUTE_UFID];
				a.Value = value;
			}
		}

		/// <summary>
		/// Null yields false instead of an exception; a name such as "lm_nd_number_domain_tbl"
		/// still matches because the comparison ignores case.
		/// </summary>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			if (featureClass == null)
			{
				NdNumberDomainLabel.Log.Debug("argument is null");
				return false;
			}
			// Checking IsDebugEnabled first skips building the formatted message when debug
			// logging is off.
			if (NdNumberDomainLabel.Log.IsDebugEnabled)
				NdNumberDomainLabel.Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			return FEATURE_CLASS_NAME.Equals(featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Static counterpart of IsValidFeatureClass that tests an existing feature's class name
		/// before it is wrapped.
		/// </summary>
		public static bool IsValidFeature(Feature feature)
		{
			if (feature == null)
			{
				NdNumberDomainLabel.Log.Debug("argument is null");
				return false;
			}
			if (NdNumberDomainLabel.Log.IsDebugEnabled)
				NdNumberDomainLabel.Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
			return FEATURE_CLASS_NAME.Equals(feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		public static NdNumberDomainLabel CreateNew(TBConnection connection)
		{
			if (connection == null) throw new ArgumentNullException("connection");
			// Get the FeatureClass. Could throw a FeatureClassNotFoundException exception.
			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			// Check if featureClass was found:
			if (featureClass == null) throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
			// Create a new feature
			Feature newFeature = featureClass.CreateFeature();
			// The wrapper is returned around the freshly created feature.
			return new NdNumberDomainLabel(newFeature);
		}

		/// <summary>
		/// Returns null when GetFeature gives null, so callers must check the result.
		/// </summary>
		public static NdNumberDomainLabel Get(TBConnection connection, long fid)
		{
			// Open a FeatureClass. Could throw a FeatureClassNotFoundException exception.
			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			// Get a feature. Could throw a FeatureNotFoundException exception.
			Feature feature = featureClass.GetFeature(fid);
			// Check if feature was found:
			if (feature == null) return null;
			else return new NdNumberDomainLabel(feature);
		}

		/// <summary>
		/// Bulk lookup delegates to the generic FeatureItem.Get, which receives the class name and
		/// the FID array.
		/// </summary>
		public static FeatureItemCollection<NdNumberDomainLabel> Get(TBConnection connection, long[] fids)
		{
			return FeatureItem.Get<NdNumberDomainLabel, FeatureItemCollection<NdNumberDomainLabel>>(connection, FEATURE_CLASS_NAME, fids);
		}

	}
}
