/*
 * Table and column names CsLabel uses to read a conductor's display colour and nominal-voltage id.
 */
namespace BELDERIX.IM.CH.Electric.Metadata
{
    class ConductorTable
    {
        internal const string TableName = "EL_CONDUCTOR";

        internal const string DisplayColor = "DISPLAY_COLOR";

        internal const string IdNominalVoltage = "ID_NOMINAL_VOLTAGE";
    }
}
