/*
 * Labels a control system with "T-" followed by its VERTICAL_COVER rounded to two decimals, read
 * from the WA_FA_CONTROL_SYSTEM row whose FID matches $id.
 */
using BELDERIX.IM.API.DataModel;

namespace BELDERIX.IM.CH.Water.DataModel.LabelDefs
{
    internal class LabelDef5502 : LabelSQLBase
    {
        /// <summary>
        /// to_char pads with a sign position, which trim removes, so 3.456 yields T-3.46.
        /// </summary>
        protected override string GetOracleSQL()
        {
            return @"select 'T-' || trim(to_char(round(VERTICAL_COVER, 2), '9990D00')) from WA_FA_CONTROL_SYSTEM where FID = $id";
        }

        protected override string GetSQLiteSQL()
        {
            return @"select concat('T-', round(VERTICAL_COVER, 2)) from WA_FA_CONTROL_SYSTEM where FID = $id";
        }

        protected override string GetPostgreSQL()
        {
            return @"select concat('T-', trim(to_char(round(VERTICAL_COVER, 2), '9990D00'))) from WA_FA_CONTROL_SYSTEM where FID = $id";
        }
    }
}
