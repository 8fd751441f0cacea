using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Wastewater.Functions
{
  /// <summary>
  /// Serves utility functions (typically based on UtilityEntity) for all other classes
  /// </summary>
  public class UtilityConstants
  {
    private readonly UtilityEntity _utilityEntity;

    /// <summary>
    /// Constructor
    /// </summary>
    public UtilityConstants(UtilityEntity utilityEntity)
    {
      _utilityEntity = utilityEntity;
    }

    /// <summary>
    /// Gives access to the utility entity featuring the featureClasses in waste water
    /// </summary>
    public UtilityEntity UtilityEntity => _utilityEntity;
  }
}
