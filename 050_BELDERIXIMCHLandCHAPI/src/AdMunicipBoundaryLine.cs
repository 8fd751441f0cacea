/*
 * Wraps one feature of the LM_AD_MUNICIP_BOUNDARY_L line-string class as a typed item with two
 * nullable numeric attributes, a validity ID and UFID. Reads and writes pass straight through to
 * the wrapped Feature's attributes. Static helpers test class membership by case-insensitive name,
 * create a feature through a connection, or load items by one FID or by an array of FIDs.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
	[FeatureItem("LM_AD_MUNICIP_BOUNDARY_L")]
	public class AdMunicipBoundaryLine : LineStringFeatureItem
	{
		public const string FEATURE_CLASS_NAME = "LM_AD_MUNICIP_BOUNDARY_L";
		public const string ATTRIBUTE_ID_VALIDITY = "ID_VALIDITY";
		public const string ATTRIBUTE_UFID = "UFID";

		private static readonly ILog Log = LogManager.GetLogger(typeof(AdMunicipBoundaryLine));

		public AdMunicipBoundaryLine(Feature feature) : base(feature)
		{
		}

		[FeatureAttribute("ID_VALIDITY")]
		[AttributeValidationRule("LM_AD_MUNICIP_BOUNDARY_L", "ID_VALIDITY")]
		public long? ValidityID
		{
			// A database null becomes null, so an unset validity is distinct from an ID of zero.
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_VALIDITY];
				if (attribute.IsDBNull)
				{
					return null;
				}
				else
				{
					return attribute.ValueLong;
				}
			}
			set
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_VALIDITY];
				attribute.Value = value;
			}
		}

		[FeatureAttribute("UFID")]
		[AttributeValidationRule("LM_AD_MUNICIP_BOUNDARY_L", "UFID")]
		public long? UFID
		{
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
				if (attribute.IsDBNull)
				{
					return null;
				}
				else
				{
					return attribute.ValueLong;
				}
			}
			// Writing null stores a null value in the wrapped feature's attribute.
			set
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// A null class is logged at debug level and rejected; otherwise the name alone decides,
		/// ignoring case.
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
		/// Static counterpart for a single feature: it compares the name of the feature's class
		/// with this item's class name.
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
		/// Throws ArgumentNullException for a missing connection and FeatureClassNotFoundException
		/// when the connection has no class of this name, before any feature is created.
		/// </summary>
		public static AdMunicipBoundaryLine CreateNew(TBConnection connection)
		{
			if (connection == null)
			{
				throw new ArgumentNullException(nameof(connection));
			}

			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			if (featureClass == null)
			{
				throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
			}

			Feature feature = featureClass.CreateFeature();
			return new AdMunicipBoundaryLine(feature);
		}

		/// <summary>
		/// Returns null, not an exception, when the FID matches no feature.
		/// </summary>
		public static AdMunicipBoundaryLine Get(TBConnection connection, long fid)
		{
			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			Feature feature = featureClass.GetFeature(fid);
			if (feature == null)
			{
				return null;
			}

			return new AdMunicipBoundaryLine(feature);
		}

		/// <summary>
		/// Passes the FID array to the generic loader for this class name and returns its typed
		/// collection.
		/// </summary>
		public static FeatureItemCollection<AdMunicipBoundaryLine> Get(TBConnection connection, long[] fids)
		{
			return FeatureItem.Get<AdMunicipBoundaryLine, FeatureItemCollection<AdMunicipBoundaryLine>>
				(connection, FEATURE_CLASS_NAME, fids);
		}
	}
}
