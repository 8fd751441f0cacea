/*
 * Gives the label SQL for a pipe: material short value, nominal diameter and installation year,
 * separated by spaces and selected by FID. For example, PE, 110 and a 1995 date give "PE 110
 * 1995".
 */
using BELDERIX.IM.API.DataModel;
using System;

namespace BELDERIX.IM.CH.Gas.DataModel.LabelDefs
{
    internal class LabelDef8101 : LabelSQLBase
    {
        protected override String GetOracleSQL()
        {
            return @"select M.SHORT_VALUE || ' ' || P.DIAMETER_NOMINAL || ' ' || to_char(DATE_INSTALLATION, 'YYYY')
from GA_PI_PIPE P, GA_PI_MATERIAL_TBD M where M.ID = P.ID_MATERIAL and P.FID = $id";
        }

        protected override String GetPostgreSQL()
        {
            return @"select concat(M.SHORT_VALUE, ' ', P.DIAMETER_NOMINAL, ' ', to_char(DATE_INSTALLATION, 'YYYY'))
from GA_PI_PIPE P, GA_PI_MATERIAL_TBD M where M.ID = P.ID_MATERIAL and P.FID = $id";
        }

        protected override String GetSQLiteSQL()
        {
            // SQLite has no to_char, so strftime('%Y') takes the four-digit year from
            // DATE_INSTALLATION.
            return @"select concat(M.SHORT_VALUE, ' ', P.DIAMETER_NOMINAL, ' ', strftime('%Y', DATE_INSTALLATION))
from GA_PI_PIPE P, GA_PI_MATERIAL_TBD M where M.ID = P.ID_MATERIAL and P.FID = $id";
        }
    }
}
