/*
 * Names CsLabel uses to go from a snappoint to its cs conductor's segment conductor.
 */
namespace BELDERIX.IM.CH.Electric.Metadata
{
    class CsConductorTable
    {
        internal const string TableName = "EL_CS_CONDUCTOR";

        internal const string FidSnappoint = "FID_SNAPPOINT";

        internal const string FidSegmentConductor = "FID_SEGMENT_CONDUCTOR";
    }
}
