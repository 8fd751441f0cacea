/*
 * Names for snappoints: CsLabel filters them by origin and a null cs duct, and reads the position
 * text before the position number.
 */
namespace BELDERIX.IM.CH.Electric.Metadata
{
    class SnappointTable
    {
        internal const string TableName = "EL_SNAPPOINT";

        internal const string PositionNumber = "POSITION_NUMBER";

        internal const string PositionNumberText = "POSITION_NUMBER_TEXT";

        internal const string FidCsOrigin = "FID_CS_ORIGIN";

        internal const string FidCsDuct = "FID_CS_DUCT";
    }
}
