/*
 * Wraps one feature of the LM_AD_MUNICIP_BOUND_PROJ line-string class as a typed item. It exposes
 * the feature's three numeric attributes as nullable longs and resolves two of them into parent
 * items. Properties read and write straight through to the wrapped Feature's attribute collection,
 * so the item keeps no state of its own beyond that feature. Static helpers check whether a
 * feature belongs to this class, create a new feature through a connection, or load existing ones
 * by FID.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
	[FeatureItem("LM_AD_MUNICIP_BOUND_PROJ")]
	public class AdMunicipBoundProject : LineStringFeatureItem
	{
		/// <summary>
		/// This table name is compared case-insensitively against feature class names, and it is
		/// also the key used to look up the class on a connection.
		/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_AD_MUNICIP_BOUND_PROJ";
		public const string ATTRIBUTE_FID_AD_MUNICIPALITY = "FID_AD_MUNICIPALITY";
		public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";
		public const string ATTRIBUTE_UFID = "UFID";

		private static readonly ILog Log = LogManager.GetLogger(typeof(AdMunicipBoundProject));

		public AdMunicipBoundProject(Feature feature) : base(feature)
		{
		}

		[FeatureAttribute("FID_AD_MUNICIPALITY")]
		[AttributeValidationRule("LM_AD_MUNICIP_BOUND_PROJ", "FID_AD_MUNICIPALITY")]
		public long? AdMunicipalityFID
		{
			// A database null maps to null rather than to a numeric default, so callers can tell
			// an unset reference from zero.
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUNICIPALITY];
				if (attribute.IsDBNull)
				{
					return null;
				}
				else
				{
					return attribute.ValueLong;
				}
			}
			// Assigning null stores a null value, and the value goes into the wrapped feature's
			// attribute rather than into a field of this object.
			set
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUNICIPALITY];
				attribute.Value = value;
			}
		}

		[FeatureAttribute("FID_AD_MUTPERIMETER")]
		[AttributeValidationRule("LM_AD_MUNICIP_BOUND_PROJ", "FID_AD_MUTPERIMETER")]
		public long? AdMutperimeterFID
		{
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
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
				Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
				attribute.Value = value;
			}
		}

		[FeatureAttribute("UFID")]
		[AttributeValidationRule("LM_AD_MUNICIP_BOUND_PROJ", "UFID")]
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
			set
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Returns null without a lookup when the foreign key is unset; otherwise it loads the
		/// municipality whose FID equals this row's FID_AD_MUNICIPALITY.
		/// </summary>
		[ParentRelation("LM_AD_MUNICIPALITY", "FID", "FID_AD_MUNICIPALITY")]
		public AdMunicipality GetAdMunicipality()
		{
			if (!AdMunicipalityFID.HasValue)
			{
				return null;
			}
			return FeatureItem.Get<AdMunicipality>(Connection, "LM_AD_MUNICIPALITY", AdMunicipalityFID.Value);
		}

		/// <summary>
		/// Follows the same pattern for the perimeter parent: with no FID there is no lookup.
		/// </summary>
		[ParentRelation("LM_AD_MUTPERIMETER", "FID", "FID_AD_MUTPERIMETER")]
		public AdMutperimeter GetAdMutperimeter()
		{
			if (!AdMutperimeterFID.HasValue)
			{
				return null;
			}
			return FeatureItem.Get<AdMutperimeter>(Connection, "LM_AD_MUTPERIMETER", AdMutperimeterFID.Value);
		}

		/// <summary>
		/// Accepts a class by name alone; for example "lm_ad_municip_bound_proj" matches because
		/// the comparison ignores case. A null class is logged and rejected rather than throwing.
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
		/// Both the connection and the feature class are checked before creating, so a missing
		/// class surfaces as FeatureClassNotFoundException instead of a null reference.
		/// </summary>
		public static AdMunicipBoundProject CreateNew(TBConnection connection)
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
			return new AdMunicipBoundProject(feature);
		}

		/// <summary>
		/// Returns null when no feature has the given FID.
		/// </summary>
		public static AdMunicipBoundProject Get(TBConnection connection, long fid)
		{
			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			Feature feature = featureClass.GetFeature(fid);
			if (feature == null)
			{
				return null;
			}

			return new AdMunicipBoundProject(feature);
		}

		/// <summary>
		/// Hands the whole FID array to the generic loader for this class and returns the items in
		/// its collection type.
		/// </summary>
		public static FeatureItemCollection<AdMunicipBoundProject> Get(TBConnection connection, long[] fids)
		{
			return FeatureItem.Get<AdMunicipBoundProject, FeatureItemCollection<AdMunicipBoundProject>>
				(connection, FEATURE_CLASS_NAME, fids);
		}
	}
}
