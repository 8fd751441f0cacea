/*
 * Declares an empty class with no members, fields or behaviour.
 */
namespace BELDERIX.IM.CH.Interlis2Export.InterlisExport
{
    class FeatureSelectionData
    {
    }
}
