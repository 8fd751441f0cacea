/*
 * Gives the label SQL "T-" followed by an armature's VERTICAL_COVER rounded to two places. For
 * example, 1.5 gives "T-1.50" in Oracle and PostgreSQL.
 */
using BELDERIX.IM.API.DataModel;
using System;

namespace BELDERIX.IM.CH.Gas.DataModel.LabelDefs
{
    internal class LabelDef8201 : LabelSQLBase
    {
        protected override String GetOracleSQL()
        {
            // The format '9990D00' always shows two decimals and at least one integer digit. trim
            // removes the leading sign space.
            return @"select 'T-' || trim(to_char(round(VERTICAL_COVER, 2), '9990D00')) from GA_PO_AR_ARMATURE where FID = $id";
        }

        protected override String GetPostgreSQL()
        {
            return @"select concat('T-', trim(to_char(round(VERTICAL_COVER, 2), '9990D00'))) from GA_PO_AR_ARMATURE where FID = $id";
        }

        protected override String GetSQLiteSQL()
        {
            // SQLite has no to_char, so rounded text longer than seven characters becomes hashes.
            // Shorter values keep SQLite's own digits, so 1.5 stays "1.5".
            return @"select concat('T-', trim(case when length(round(VERTICAL_COVER, 2)) > 7 then '########' else round(VERTICAL_COVER, 2) end))
from GA_PO_AR_ARMATURE where FID = $id";
        }
    }
}
