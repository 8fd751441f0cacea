/*
 * Builds the same material, diameter and year label as the plain pipe label, except that a year of
 * 1800 is left out together with its leading space.
 */
using BELDERIX.IM.API.DataModel;
using System;

namespace BELDERIX.IM.CH.Gas.DataModel.LabelDefs
{
    internal class LabelDef8103 : LabelSQLBase
    {
        protected override String GetOracleSQL()
        {
            // The space sits inside the non-1800 branch of decode. So 1800 gives "PE 110" with no
            // trailing space, and 1995 gives "PE 110 1995".
            return @"select M.SHORT_VALUE || ' ' || P.DIAMETER_NOMINAL ||
decode(to_char(P.DATE_INSTALLATION, 'YYYY'), '1800', '', ' ' || to_char(P.DATE_INSTALLATION, 'YYYY'))
from GA_PI_PIPE P, GA_PI_MATERIAL_TBD M where M.ID = P.ID_MATERIAL and P.FID = $id";
        }

        protected override String GetPostgreSQL()
        {
            return @"select concat(M.SHORT_VALUE, ' ', P.DIAMETER_NOMINAL,
case to_char(P.DATE_INSTALLATION, 'YYYY') when '1800' then '' else concat(' ', to_char(P.DATE_INSTALLATION, 'YYYY')) end)
from GA_PI_PIPE P, GA_PI_MATERIAL_TBD M where M.ID = P.ID_MATERIAL and P.FID = $id";
        }

        protected override String GetSQLiteSQL()
        {
            // SQLite uses a searched case on strftime because it has no decode or to_char. The
            // result matches the other two dialects.
            return @"select concat(M.SHORT_VALUE, ' ', P.DIAMETER_NOMINAL, case when strftime('%Y', P.DATE_INSTALLATION) = '1800' then '' else concat(' ',
strftime('%Y', P.DATE_INSTALLATION)) end) from GA_PI_PIPE P, GA_PI_MATERIAL_TBD M where M.ID = P.ID_MATERIAL and P.FID = $id";
        }
    }
}
