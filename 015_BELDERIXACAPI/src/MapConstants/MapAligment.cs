/*
 * Holds alignment keywords as strings in two sets, a map set and a standard set, which spell some
 * positions differently.
 */
namespace BELDERIX.AC.API.MapConstants;

/// <summary>
/// Alignment of a Map MText.
/// </summary>
internal static class MapAligment
{
   #region Map Alignment
   public static string MapHAlignmentAlign = "Align";
   public static string MapHAlignmentFit = "Fit";

   // Horizontal
   public static string MapHAlignmentMid = "Mid";
   public static string MapHAlignmentCenter = "Center";
   public static string MapHAlignmentLeft = "Left";
   public static string MapHAlignmentRight = "Right";

   // Vertical
   public static string MapVAlignmentBase = "Base";
   public static string MapVAlignmentBottom = "Bottom";
   /// <summary>
   /// The map set's vertical middle is Middle; the standard set has no Middle and offers Halfline
   /// and Capline instead.
   /// </summary>
   public static string MapVAlignmentMiddle = "Middle";
   public static string MapVAlignmentTop = "Top";
   #endregion

   #region Standard Alignment
   // Horizontal
   public static string MdfHAlignmentCenter = "Center";
   public static string MdfHAlignmentLeft = "Left";
   public static string MdfHAlignmentRight = "Right";

   // Vertical
   public static string MdfVAlignmentBottom = "Bottom";
   /// <summary>
   /// The standard set says Baseline where the map set says Base, so those two keywords differ as
   /// strings.
   /// </summary>
   public static string MdfVAlignmentBaseline = "Baseline";
   public static string MdfVAlignmentHalfline = "Halfline";
   public static string MdfVAlignmentCapline = "Capline";
   public static string MdfVAlignmentTop = "Top";
   #endregion
}
