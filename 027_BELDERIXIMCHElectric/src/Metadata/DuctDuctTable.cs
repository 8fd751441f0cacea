/*
 * Names of the link table that CsLabel reads to find the inner ducts of an outer duct.
 */
namespace BELDERIX.IM.CH.Electric.Metadata
{
    class DuctDuctTable
    {
        internal const string TableName = "EL_DUCT_DUCT";
        internal const string FidDuct = "FID_DUCT";
        internal const string FidOuterDuct = "FID_OUTER_DUCT";
    }
}
