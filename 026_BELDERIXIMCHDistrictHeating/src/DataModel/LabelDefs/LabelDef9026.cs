/*
 * Builds the label text for a DH_MEASUREMENT_POINT row. The text is "T-" followed by
 * GROUND_ELEVATION rounded to two decimals, and there is one query per database type.
 */
using BELDERIX.IM.API.DataModel;

namespace BELDERIX.IM.CH.DistrictHeating.DataModel.LabelDefs
{
    /// <summary>
    /// label def 9026
    /// </summary>
    internal class LabelDef9026 : LabelSQLBase
    {
        protected override string GetOracleSQL()
        {
            // to_char leaves a blank for the sign, and trim removes it, so an elevation of 432.456
            // gives "T-432.46".
            return "select 'T-' || trim(to_char(round(GROUND_ELEVATION, 2), '9990D00')) from DH_MEASUREMENT_POINT where FID = $id";
        }

        protected override string GetPostgreSQL()
        {
            return "select concat('T-', trim(to_char(round(GROUND_ELEVATION, 2), '9990D00'))) from DH_MEASUREMENT_POINT where FID = $id";
        }

        protected override string GetSQLiteSQL()
        {
            // Without a format mask, trailing zeros are dropped, so 432.5 gives "T-432.5" rather
            // than "T-432.50".
            return "select concat('T-', round(GROUND_ELEVATION,2)) from DH_MEASUREMENT_POINT where FID = $id";
        }
    }
}
