/*
 * Gives the label SQL "T-" followed by a fitting's VERTICAL_COVER rounded to two places, selected
 * by FID.
 */
using BELDERIX.IM.API.DataModel;
using System;

namespace BELDERIX.IM.CH.Gas.DataModel.LabelDefs
{
    internal class LabelDef8211 : LabelSQLBase
    {
        protected override String GetOracleSQL()
        {
            // The format '9990D00' forces two decimals, so 0.4 becomes "0.40". trim then removes
            // the leading space that to_char leaves for the sign.
            return @"select 'T-' || trim(to_char(round(VERTICAL_COVER, 2), '9990D00')) from GA_PO_FI_FITTING where FID = $id";
        }

        protected override String GetPostgreSQL()
        {
            return @"select concat('T-', trim(to_char(round(VERTICAL_COVER, 2), '9990D00'))) from GA_PO_FI_FITTING where FID = $id";
        }

        protected override String GetSQLiteSQL()
        {
            // Values whose rounded text is over seven characters show as '########', while others
            // keep SQLite's plain digits.
            return @"select concat('T-', trim(case when length(round(VERTICAL_COVER, 2)) > 7 then '########' else round(VERTICAL_COVER, 2) end))
from GA_PO_FI_FITTING where FID = $id";
        }
    }
}
