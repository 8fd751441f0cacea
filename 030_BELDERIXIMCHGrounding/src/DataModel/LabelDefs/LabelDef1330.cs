/*
 * Supplies per-database SQL for label 1330. It renders the VERTICAL_COVER of the
 * GD_MI_MEASUREMENT_P row whose FID fills $id as "T-" plus the value rounded to two decimals.
 */
using BELDERIX.IM.API.DataModel;

namespace BELDERIX.IM.CH.Grounding.DataModel.LabelDefs
{
    internal class LabelDef1330 : LabelSQLBase
    {
        protected override string GetOracleSQL()
        {
            // Mask 9990D00 forces two decimals, for example 1.234 becomes T-1.23.
            return @"select 'T-' || trim(to_char(round(VERTICAL_COVER, 2), '9990D00')) from GD_MI_MEASUREMENT_P where FID = $id";
        }

        protected override string GetPostgreSQL()
        {
            return @"select concat('T-', trim(to_char(round(VERTICAL_COVER, 2), '9990D00'))) from GD_MI_MEASUREMENT_P where FID = $id";
        }

        protected override string GetSQLiteSQL()
        {
            return @"select concat('T-', trim(round(VERTICAL_COVER, 2))) from GD_MI_MEASUREMENT_P where FID = $id";
        }
    }
}
