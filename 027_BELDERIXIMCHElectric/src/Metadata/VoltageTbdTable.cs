/*
 * Names for the nominal-voltage lookup whose display colour takes precedence over a conductor's
 * own.
 */
namespace BELDERIX.IM.CH.Electric.Metadata
{
    class VoltageTbdTable
    {
        internal const string TableName = "EL_VOLTAGE_TBD";

        internal const string Id = "ID";

        internal const string DisplayColor = "DISPLAY_COLOR";
    }
}
