/*
 * Names CsLabel uses to select segment conductors by segment and read their conductor and position
 * number.
 */
namespace BELDERIX.IM.CH.Electric.Metadata
{
    class SegmentConductorTable
    {
        internal const string TableName = "EL_SEGMENT_CONDUCTOR";

        internal const string FidConductor = "FID_CONDUCTOR";

        internal const string FidSegment = "FID_SEGMENT";

        internal const string PositionNumber = "POSITION_NUMBER";
    }
}
