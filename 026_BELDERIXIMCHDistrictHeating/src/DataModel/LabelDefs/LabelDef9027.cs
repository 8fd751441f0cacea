/*
 * Builds the label text for a DH_FEEDER row as its PERFORMANCE followed by " kW". For example, a
 * value of 120 gives "120 kW".
 */
using BELDERIX.IM.API.DataModel;

namespace BELDERIX.IM.CH.DistrictHeating.DataModel.LabelDefs
{
    /// <summary>
    /// label def 9027
    /// </summary>
    internal class LabelDef9027 : LabelSQLBase
    {
        /// <summary>
        /// PostgreSQL and SQLite both use this concat query, while Oracle joins the strings with
        /// the || operator.
        /// </summary>
        private const string commonSql = "select concat(PERFORMANCE, ' kW') from DH_FEEDER where FID = $id";

        protected override string GetOracleSQL()
        {
            return "select PERFORMANCE || ' kW' from DH_FEEDER where FID = $id";
        }

        protected override string GetPostgreSQL()
        {
            return commonSql;
        }

        protected override string GetSQLiteSQL()
        {
            return commonSql;
        }
    }
}
