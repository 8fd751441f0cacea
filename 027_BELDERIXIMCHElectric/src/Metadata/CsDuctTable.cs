/*
 * Names for cs ducts: CsLabel selects them by origin and resolves their segment duct and
 * snappoint.
 */
namespace BELDERIX.IM.CH.Electric.Metadata
{
    class CsDuctTable
    {
        internal const string TableName = "EL_CS_DUCT";

        internal const string FidSegmentDuct = "FID_SEGMENT_DUCT";

        internal const string FidSnappoint = "FID_SNAPPOINT";

        internal const string FidCsOrigin = "FID_CS_ORIGIN";
    }
}
