/*
 * Returns per-database SQL for a pipe label made of the material short value, a space and the
 * nominal diameter, for the pipe whose FID replaces $id. Oracle concatenates with ||, while SQLite
 * and PostgreSQL share the concat form.
 */
using BELDERIX.IM.API.DataModel;

namespace BELDERIX.IM.CH.Water.DataModel.LabelDefs
{
    /// <summary>
    /// Label-Def WA_PI_PIPE Material and Diameter.
    /// </summary>
    internal class LabelDef5100 : LabelSQLBase
    {
        private const string commonSql = "select concat(M.SHORT_VALUE, ' ', P.DIAMETER_NOMINAL) from WA_PI_PIPE P, WA_PI_MATERIAL_TBD M where M.ID = P.ID_MATERIAL and P.FID = $id";

        protected override string GetOracleSQL()
        {
            // Same join and filter as commonSql, using Oracle's concatenation operator.
            return "select M.SHORT_VALUE || ' ' || P.DIAMETER_NOMINAL from WA_PI_PIPE P, WA_PI_MATERIAL_TBD M where M.ID = P.ID_MATERIAL and P.FID = $id";
        }

        protected override string GetSQLiteSQL()
        {
            return commonSql;
        }

        protected override string GetPostgreSQL()
        {
            return commonSql;
        }
    }
}
