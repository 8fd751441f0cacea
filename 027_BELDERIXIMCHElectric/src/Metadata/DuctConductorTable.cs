/*
 * Names of the link table that CsLabel reads to find the conductors inside a duct.
 */
namespace BELDERIX.IM.CH.Electric.Metadata
{
    class DuctConductorTable
    {
        internal const string TableName = "EL_DUCT_CONDUCTOR";
        internal const string FidDuct = "FID_DUCT";
        internal const string FidConductor = "FID_CONDUCTOR";
    }
}
