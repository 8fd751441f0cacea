/*
 * Gives the label SQL for a pipe: its material short value and nominal diameter, joined by a space
 * and selected by FID through $id.
 */
using BELDERIX.IM.API.DataModel;
using System;

namespace BELDERIX.IM.CH.Gas.DataModel.LabelDefs
{
    internal class LabelDef8100 : LabelSQLBase
    {
        /// <summary>
        /// PostgreSQL and SQLite share this concat form, while Oracle uses ||. For example, PE and
        /// 110 give "PE 110".
        /// </summary>
        private const string commonSql = @"select concat(M.SHORT_VALUE, ' ', P.DIAMETER_NOMINAL) from GA_PI_PIPE P, GA_PI_MATERIAL_TBD M where M.ID = P.ID_MATERIAL and P.FID = $id";

        protected override String GetOracleSQL()
        {
            return @"select M.SHORT_VALUE || ' ' || P.DIAMETER_NOMINAL from GA_PI_PIPE P, GA_PI_MATERIAL_TBD M where M.ID = P.ID_MATERIAL and P.FID = $id";
        }

        protected override String GetPostgreSQL()
        {
            return commonSql;
        }

        protected override String GetSQLiteSQL()
        {
            return commonSql;
        }
    }
}
