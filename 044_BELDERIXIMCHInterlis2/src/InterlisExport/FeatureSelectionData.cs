/*
 * An empty internal type whose only constructor takes no arguments and does nothing.
 */
namespace BELDERIX.IM.CH.Interlis2.InterlisExport
{
   internal class FeatureSelectionData
   {
      public FeatureSelectionData()
      {

      }
   }

}
