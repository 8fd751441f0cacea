/*
 * Names CsLabel uses to select segment ducts by segment and read their duct and position number.
 */
namespace BELDERIX.IM.CH.Electric.Metadata
{
    class SegmentDuctTable
    {
        internal const string TableName = "EL_SEGMENT_DUCT";

        internal const string FidDuct = "FID_DUCT";

        internal const string FidSegment = "FID_SEGMENT";

        internal const string PositionNumber = "POSITION_NUMBER";
    }
}
