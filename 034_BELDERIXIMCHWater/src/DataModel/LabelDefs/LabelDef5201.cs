/*
 * Labels an armature with "T-" followed by its VERTICAL_COVER rounded to two decimals, read from
 * the WA_PO_AR_ARMATURE row whose FID matches $id.
 */
using BELDERIX.IM.API.DataModel;

namespace BELDERIX.IM.CH.Water.DataModel.LabelDefs
{
    internal class LabelDef5201 : LabelSQLBase
    {
        /// <summary>
        /// Format '9990D00' keeps two fixed decimals and a leading zero, so 0.456 gives T-0.46;
        /// trim removes the padding that to_char adds.
        /// </summary>
        protected override string GetOracleSQL()
        {
            return @"select 'T-' || trim(to_char(round(VERTICAL_COVER, 2), '9990D00')) from WA_PO_AR_ARMATURE where FID = $id";
        }

        protected override string GetSQLiteSQL()
        {
            return @"select concat('T-', round(VERTICAL_COVER, 2)) from WA_PO_AR_ARMATURE where FID = $id";
        }

        protected override string GetPostgreSQL()
        {
            return @"select concat('T-', trim(to_char(round(VERTICAL_COVER, 2), '9990D00'))) from WA_PO_AR_ARMATURE where FID = $id";
        }
    }
}
