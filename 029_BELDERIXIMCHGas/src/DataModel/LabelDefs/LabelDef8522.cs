using BELDERIX.IM.API.DataModel;

namespace BELDERIX.IM.CH.Gas.DataModel.LabelDefs
{
    /// <summary>
    /// Label for Manhole (Coverage)
    /// </summary>
    /// <exclude/>
    internal class LabelDef8522 : LabelSQLBase
    {
        /// <summary>
        /// Get label definition for Oracle
        /// </summary>
        protected override string GetOracleSQL()
        {
            // Cover depth is rounded to two places. '9990D00' keeps one whole digit and two
            // decimals, so 1.1 prints as 'T-1.10'. Trim removes the sign column to_char pads in
            // front. D takes the session's decimal separator.
            return "select 'T-' || trim(to_char(round(VERTICAL_COVER, 2), '9990D00')) from GA_FA_MANHOLE where FID = $id";
        }

        /// <summary>
        /// Get label definition for PostgreSQL
        /// </summary>
        protected override string GetPostgreSQL()
        {
            // Same format as the Oracle query. concat skips a null VERTICAL_COVER, so a manhole
            // without cover gets just 'T-'.
            return "select concat('T-', trim(to_char(round(VERTICAL_COVER, 2), '9990D00'))) from GA_FA_MANHOLE where FID = $id";
        }

        /// <summary>
        /// Get label definition for SQLite
        /// </summary>
        protected override string GetSQLiteSQL()
        {
            // SQLite has no to_char. Rounded values longer than 7 characters show as hashes, like
            // an overflowing format mask. 1.1 stays 'T-1.1'.
            return @"select concat('T-', trim(case when length(round(VERTICAL_COVER, 2)) > 7 then '########' else round(VERTICAL_COVER, 2) end))
from GA_FA_MANHOLE where FID = $id";
        }
    }
}
