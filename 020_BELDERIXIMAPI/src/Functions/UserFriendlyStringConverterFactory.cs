using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.API.Functions
{
#nullable enable
  /// <summary>
  /// Represents a converter, which converts a <see cref="Feature"/> of any <see cref="FeatureClass"/> to a <see cref="String"/> representation, e. g. for CoordinateListPanel.
  /// </summary>
  /// <remarks>
  /// Key: <see cref="FeatureClass"/> reference must not be null.
  /// </remarks>
  /// <example>
  /// <see cref="UserFriendlyStringConverterFactory" /> instance defines custom converters by passing the converter dictionary parameter`s KeyValuePair`s to the CTOR.
  /// In the example, two custom converters will be created, one is handling a specific <see cref="Building" /> feature class instance,
  /// the other one is handling specific <see cref="TransportationRoad" /> feature class instance. 
  /// <code>
  ///   public static UserFriendlyStringConverterFactory CreateMixedConverter(IEnumerable&lt;Building&gt; buildings,
  ///                                                                        IEnumerable&lt;TransportationRoad&gt; roads)
  ///   {
  ///     var converters = new Dictionary&lt;FeatureClass, Func&lt;Feature, string&gt;&gt;();
  ///
  ///     foreach (var building in buildings)
  ///     {
  ///       converters.Add(building, b => 
  ///       { 
  ///         var buildingProvider = new BuildingProvider(b); 
  ///         return buildingProvider.GetDefaultListingString(); 
  ///       })
  ///     }
  ///
  ///     foreach (var road in roads)
  ///     {
  ///       var roadProvider = new RoadProvider(road);
  ///       converters.Add(road, r => roadProvider.GetDefaultListingString());
  ///     } 
  ///   }
  /// </code>
  /// These converters may be used as following, the demonstration listing specific feature attribute names:
  /// 
  /// <code>
  ///       var converters = UserFriendlyStringConverterFactory.CreatMixedConverter(buildings, roads);
  ///       var buildFeature = buildings.First().Features.First();
  ///       var roadFeature = roads.First().Features.First();
  ///       var buildText = converters.GetConverter(buildings.First())(buildFeature);
  ///       var roadText = converters.GetConverter(roads.First())(roadFeature);
  ///
  ///       // buildText = BUILDING_NAME - (FID)
  ///       // roadText = ROAD_LABEL_TEXT - (FID)
  /// </code>
  /// </example>
  public sealed class UserFriendlyStringConverterFactory
  {
    /// <summary>
    /// Holds the converters used by this converter factory per <see cref="FeatureClass"/>.
    /// </summary>
    private readonly Dictionary<FeatureClass, Func<Feature, string>> converters = new();

    /// <summary>
    /// The CTOR of the converter factory requiring a <see cref="IEnumerable"/> &lt;<see cref="KeyValuePair"/>&gt; that should contain own converters
    /// per used feature class.<br/>
    /// If converters parameter is null, only a default converter will be set, if a <see cref="FeatureClass"/> is used the
    /// <see cref="FeatureClass"/> will be set.
    /// </summary>
    public UserFriendlyStringConverterFactory(IEnumerable<KeyValuePair<FeatureClass, Func<Feature, string>>>? converters = null)
    {
      // Duplicate feature class keys in the input make Dictionary.Add throw.
      if (converters != null)
      {
        foreach (var keyValuePair in converters)
        {
          this.converters.Add(keyValuePair.Key, keyValuePair.Value);
        }
      }
    }

    /// <summary>
    /// Delivers the converter <see cref="Func"/>&lt;<see cref="Feature"/>, <see cref="string"/>&gt; for given <see cref="FeatureClass"/>. If not already registered
    /// the default converter will be used instead.
    /// </summary>
    public Func<Feature, string> GetConverter(FeatureClass? forFeatureClass)
    {
      // Without a feature class every feature is described as an empty string.
      if (forFeatureClass == null)
      {
        return feature => string.Empty;
      }

      // Registered converters win; unknown classes get a default converter that is then cached for
      // the next call.
      if (converters.ContainsKey(forFeatureClass))
      {
        return converters[forFeatureClass];
      }

      return AddDefaultConverter(forFeatureClass);
    }

    /// <summary>
    /// Creates a default converter for given <see cref="FeatureClass"/>, if not already registered.
    /// </summary>
    private Func<Feature, string> AddDefaultConverter(FeatureClass featureClass)
    {
      // Cached defaults never include the class caption.
      var featureClassConverter = CreateDefaultConvertFunction(featureClass, false);
      converters.Add(featureClass, featureClassConverter);

      return featureClassConverter;
    }

    /// <summary>
    /// Creates a default <see cref="Func"/>&lt;<see cref="Feature"/>, <see cref="string"/>&gt; converter for given <see cref="FeatureClass"/>.
    /// 
    /// </summary>
    /// <param name="featureClass"><see cref="FeatureClass"/> to create the default converter for.</param>
    /// <param name="includingFeatureClassType">Defines if including the <see cref="FeatureClass"/>.<see cref="FeatureClass.Caption"/>.</param>
    public static Func<Feature, string> CreateDefaultConvertFunction(FeatureClass featureClass, bool includingFeatureClassType = false)
    {
      // Name matching is case-insensitive, so LABEL_TEXT or Designation are picked up as well.
      string[] userFriendlyAttributeNames = ["label_text", "name_number", "designation"];
      // This query is lazy; ToStringWithFid materialises it on each call unless it already is an
      // array.
      var existingUserFriendlyAttributes = featureClass.Attributes.Where(attribute => userFriendlyAttributeNames.Any(name => attribute.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase)));

      Func<Feature, string> converter;
      if (includingFeatureClassType)
      {
        // Example: caption Valve and designation V-12 on FID 7 gives "Valve: V-12 (7)".
        converter = (feature) => featureClass.Caption + ": " + ToStringWithFid(existingUserFriendlyAttributes, feature);
      }
      else
      {
        converter = (feature) => ToStringWithFid(existingUserFriendlyAttributes, feature);
      }

      return converter;
    }

    /// <summary>
    /// Creates a <see cref="string"/> based on given <see cref="Feature"/> with a user friendly description, if given user friendly <see cref="Attribute"/>s exist in <see cref="Feature"/>. 
    /// </summary>
    private static string ToStringWithFid(IEnumerable<Attribute> existingUserFriendlyAttributes, Feature feature)
    {
      var userFriendlyAttributes = existingUserFriendlyAttributes as Attribute[] ?? existingUserFriendlyAttributes.ToArray();
      // A class with none of the descriptive attributes is shown by FID alone, e.g. "(7)".
      if (!userFriendlyAttributes.Any())
      {
        return $"({feature.FID})";
      }

      // The first descriptive attribute, in the feature's attribute order, with non-empty text
      // wins; the name match here is case-sensitive.
      var userFriendlyAttribute = feature.Attributes.FirstOrDefault(attribute =>
        userFriendlyAttributes.Any(existing => existing.Name == attribute.Name) && attribute.ValueString != string.Empty);

      if (userFriendlyAttribute != null)
      {
        return $"{userFriendlyAttribute.ValueString} ({feature.FID})";
      }
      return $"({feature.FID})";
    }
  }
}
