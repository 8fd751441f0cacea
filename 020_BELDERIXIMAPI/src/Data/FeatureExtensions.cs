/*
 * Extension helpers that move between a feature's geometry side and its attribute side, read its
 * OID and render it as text. The attribute and geometry lookups go through the utility feature
 * class that UtilityFeatureClassFactory returns for a feature. They pass a one-element list and
 * take the first result. When the factory has no such class, the attribute lookup falls back to
 * the first parent feature. The enumerating methods are iterators, so their null checks run only
 * when the result is enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Utilities;
using BELDERIX.IM.API.Functions;

namespace BELDERIX.IM.API.Data
{
	public static class FeatureExtensions
	{
		/// <summary>
		/// A null input gives null, and a feature without parent features counts as its own
		/// attribute object. Otherwise the utility feature class maps the one-element list to
		/// utility features, and the AttrFeature of the first one is returned, or null if there is
		/// none.
		/// </summary>
		public static Feature FindAttrObject(this Feature fromGeomFeature)
		{
			if (fromGeomFeature == null)
			{
				return null;
			}

			if (HasParentFeatures(fromGeomFeature) == false)
			{
				return fromGeomFeature;
			}

			var utilityFeatureClass = UtilityFeatureClassFactory.GetInstance(fromGeomFeature);
			if (utilityFeatureClass != null)
			{
				var features = new FeatureList();
				features.Add(fromGeomFeature);

				return utilityFeatureClass.GetUtilityFeaturesFromGeomFeatures(features)
				                          .FirstOrDefault()
				                          ?.AttrFeature;
			}

			if (HasParentFeatures(fromGeomFeature) == false)
			{
				return null;
			}

			// Reached only when the factory has no utility feature class for this feature; the
			// first parent then stands in as the attribute object.
			return fromGeomFeature.ParentFeatures.FirstOrDefault();
		}

		private static bool HasParentFeatures(Feature fromGeomFeature)
		{
			return fromGeomFeature.ParentFeatures.Count > 0;
		}

		public static IEnumerable<Feature> FindGeoms(this Feature feature)
		{
			if (feature == null)
				yield break;

			if (feature.Attributes.Geometry != null)
			{
				yield return feature;
				yield break;
			}

			var utilityFeatureClass = UtilityFeatureClassFactory.GetInstance(feature);

			if (utilityFeatureClass == null)
				yield break;

			var utilityFeatures = utilityFeatureClass
				.GetUtilityFeaturesFromAttrFeatures(new List<Feature> { feature });

			foreach (var item in utilityFeatures
				         .Select(utilityFeature => utilityFeature.GeomFeature))
				yield return item;
		}

		/// <summary>
		/// The feature must not be null. If the attributes lack the OID attribute, the result is an
		/// empty string rather than an exception.
		/// </summary>
		public static string GetOID(this Feature feature)
		{
			var oidAttributeName = feature.FeatureClass.GetOidAttributeName();

			return feature.Attributes.TryGet(oidAttributeName, out var attributeOID)
				? attributeOID.ValueString
				: string.Empty;
		}

		public static UtilityFeature GetUtilityFeatureFromAttributeFeature(
			this Feature attributeFeature)
		{
			if (attributeFeature == null)
			{
				return null;
			}

			return
				UtilityFeatureClass.CreateUtilityFeaturesFromMixedAttrFeatures(new[]
						{
							attributeFeature
						}
					).FirstOrDefault();
		}

		public static UtilityFeature GetUtilityFeatureFromGeomFeature(this Feature geomFeature)
		{
			if (geomFeature == null)
			{
				return null;
			}

			return
				UtilityFeatureClass.CreateUtilityFeaturesFromMixedGeomFeatures(
					new Feature[] { geomFeature }).FirstOrDefault();
		}

		/// <summary>
		/// Unlike FindAttrObject, this is not an extension method. It treats the input as a
		/// geometry feature and yields every utility feature the class finds for it.
		/// </summary>
		public static IEnumerable<UtilityFeature> GetUtilityFeatures(Feature feature)
		{
			if (feature == null)
				yield break;

			var utilityFeatureClass = UtilityFeatureClassFactory.GetInstance(feature);
			if (utilityFeatureClass == null)
				yield break;

			var features = new FeatureList();
			features.Add(feature);

			foreach (var item in utilityFeatureClass.GetUtilityFeaturesFromGeomFeatures(features))
				yield return item;
		}

		public static string ToUserFriendlyString(this Feature feature,
			UserFriendlyStringConverterFactory userFriendlyStringConverterFactory)
		{
			if (feature == null || userFriendlyStringConverterFactory == null)
			{
				return string.Empty;
			}

			var featureClass = feature.FeatureClass;

			var factory = userFriendlyStringConverterFactory;
			var converterFunction = factory.GetConverter(featureClass);
			return converterFunction(feature);
		}
	}
}
