/*
 * Supplies per-database SQL for label 1311. It renders the VERTICAL_COVER of the GD_GD_POINT row
 * whose FID fills $id as "T-" plus the value rounded to two decimals.
 */
using BELDERIX.IM.API.DataModel;

namespace BELDERIX.IM.CH.Grounding.DataModel.LabelDefs
{
    internal class LabelDef1311 : LabelSQLBase
    {
        protected override string GetOracleSQL()
        {
            // Mask 9990D00 keeps one integer digit and two decimals (0.5 gives T-0.50); trim drops
            // the sign blank.
            return @"select 'T-' || trim(to_char(round(VERTICAL_COVER, 2), '9990D00')) from GD_GD_POINT where FID = $id";
        }

        protected override string GetPostgreSQL()
        {
            return @"select concat('T-', trim(to_char(round(VERTICAL_COVER, 2), '9990D00'))) from GD_GD_POINT where FID = $id";
        }

        protected override string GetSQLiteSQL()
        {
            // Without a format mask, 0.5 gives T-0.5.
            return @"select concat('T-', trim(round(VERTICAL_COVER, 2))) from GD_GD_POINT where FID = $id";
        }
    }
}
