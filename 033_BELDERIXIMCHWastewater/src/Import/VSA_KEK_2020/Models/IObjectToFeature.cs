using Autodesk.Map.IM.Data;
using BELDERIX.API.Core.Logging;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models
{
  /// <summary>
  /// Interface used to construct FIM features from VSA_DSS objects.
  /// </summary>
  internal interface IObjectToFeature
  {
    /// <summary>
    /// Object class (`BID') which can be converted by current implementation
    /// </summary>
    string ObjectClassName { get; }

    /// <summary>
    /// Attempt to construct a valid FIM Feature.
    /// </summary>
    /// <param name="connection">valid FIM database connection</param>
    /// <param name="logger">logger</param>
    Feature GetFeature(TBConnection connection, ILogger logger);

    /// <summary>
    /// Returns the feature class that the features built by this converter are stored in.
    /// </summary>
    FeatureClass GetFeatureClass(TBConnection connection);
  }
}
