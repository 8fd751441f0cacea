/*
 * Labels a house connection with "T-" followed by its VERTICAL_COVER rounded to two decimals, read
 * from WA_PO_HC_HOUSE_CONN for the FID in $id.
 */
using BELDERIX.IM.API.DataModel;

namespace BELDERIX.IM.CH.Water.DataModel.LabelDefs
{
    internal class LabelDef5221 : LabelSQLBase
    {
        /// <summary>
        /// Only the Oracle variant returns this constant; the SQLite and PostgreSQL variants still
        /// write their queries inline.
        /// </summary>
        private const string commonSql = @"select 'T-' || trim(to_char(round(VERTICAL_COVER, 2), '9990D00')) from WA_PO_HC_HOUSE_CONN where FID = $id";

        protected override string GetOracleSQL()
        {
            return commonSql;
        }

        protected override string GetSQLiteSQL()
        {
            return @"select concat('T-', round(VERTICAL_COVER, 2)) from WA_PO_HC_HOUSE_CONN where FID = $id";
        }

        protected override string GetPostgreSQL()
        {
            return @"select concat('T-', trim(to_char(round(VERTICAL_COVER, 2), '9990D00'))) from WA_PO_HC_HOUSE_CONN where FID = $id";
        }
    }
}
