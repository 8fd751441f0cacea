namespace BELDERIX.IM.CH.Wastewater.Functions
{
  /// <summary>
  /// The damage geometries of the maintenance data.
  /// </summary>
  internal static class DamageGeometries
  {
    /// <summary>
    /// Sets how existing damage geometries are treated: keep them, ask, or replace them.
    /// </summary>
    internal enum Overwrite
    {
      Never = 0,
      Ask = 1,
      Always = 2
    }
  }
}
