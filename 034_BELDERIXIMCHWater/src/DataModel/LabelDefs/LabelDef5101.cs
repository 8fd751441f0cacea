/*
 * Builds label text from the pipe's material short value, nominal diameter and installation year,
 * separated by spaces, joining WA_PI_PIPE to its material row for the pipe whose FID matches $id.
 * Oracle joins with ||, while SQLite and PostgreSQL use concat; SQLite takes the year with
 * strftime.
 */
using BELDERIX.IM.API.DataModel;

namespace BELDERIX.IM.CH.Water.DataModel.LabelDefs
{
    internal class LabelDef5101 : LabelSQLBase
    {
        protected override string GetOracleSQL()
        {
            return
                @"select M.SHORT_VALUE || ' ' || P.DIAMETER_NOMINAL || ' ' || to_char(DATE_INSTALLATION,'YYYY')
from WA_PI_PIPE P, WA_PI_MATERIAL_TBD M where M.ID = P.ID_MATERIAL and P.FID = $id";
        }

        protected override string GetSQLiteSQL()
        {
            return
                @"select concat(M.SHORT_VALUE, ' ', P.DIAMETER_NOMINAL, ' ', strftime('%Y', DATE_INSTALLATION))
from WA_PI_PIPE P, WA_PI_MATERIAL_TBD M where M.ID = P.ID_MATERIAL and P.FID = $id";
        }

        protected override string GetPostgreSQL()
        {
            return
                @"select concat(M.SHORT_VALUE, ' ', P.DIAMETER_NOMINAL, ' ', to_char(DATE_INSTALLATION,'YYYY'))
from WA_PI_PIPE P, WA_PI_MATERIAL_TBD M where M.ID = P.ID_MATERIAL and P.FID = $id";
        }
    }
}
