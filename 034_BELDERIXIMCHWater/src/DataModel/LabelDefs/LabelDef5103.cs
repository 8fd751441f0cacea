/*
 * Builds pipe label text from the material short value and nominal diameter, and appends the
 * installation year only when that year is not 1800.
 */
using BELDERIX.IM.API.DataModel;

namespace BELDERIX.IM.CH.Water.DataModel.LabelDefs
{
    internal class LabelDef5103 : LabelSQLBase
    {
        /// <summary>
        /// In all three dialects the else branch adds its own space after the one that follows the
        /// diameter, so a year such as 1995 sits two spaces after the diameter, while 1800 leaves a
        /// single trailing space.
        /// </summary>
        protected override string GetOracleSQL()
        {
            return
                @"select M.SHORT_VALUE || ' ' || P.DIAMETER_NOMINAL || ' ' || case to_char(DATE_INSTALLATION,'YYYY') when '1800' then '' else ' ' || to_char(DATE_INSTALLATION,'YYYY') end
from WA_PI_PIPE P, WA_PI_MATERIAL_TBD M where M.ID = P.ID_MATERIAL and P.FID = $id";
        }

        protected override string GetSQLiteSQL()
        {
            return
                @"select concat(M.SHORT_VALUE, ' ', P.DIAMETER_NOMINAL, ' ', case strftime('%Y', DATE_INSTALLATION) when '1800' then '' else concat(' ', strftime('%Y', DATE_INSTALLATION)) end)
from WA_PI_PIPE P, WA_PI_MATERIAL_TBD M where M.ID = P.ID_MATERIAL and P.FID = $id";
        }

        protected override string GetPostgreSQL()
        {
            return
                @"select concat(M.SHORT_VALUE, ' ', P.DIAMETER_NOMINAL, ' ', case to_char(DATE_INSTALLATION, 'YYYY') when '1800' then '' else concat(' ', to_char(DATE_INSTALLATION, 'YYYY')) end)
from WA_PI_PIPE P, WA_PI_MATERIAL_TBD M where M.ID = P.ID_MATERIAL and P.FID = $id";
        }
    }
}
