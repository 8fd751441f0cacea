using BELDERIX.IM.API.DataModel;

namespace BELDERIX.IM.CH.Gas.DataModel.LabelDefs
{
    /// <summary>
    /// Label for HouseConnection (Coverage)
    /// </summary>
    /// <exclude/>
    internal class LabelDef8221 : LabelSQLBase
    {
        /// <summary>
        /// Get label definition for Oracle
        /// </summary>
        protected override string GetOracleSQL()
        {
            // Cover depth is rounded to two places. '9990D00' keeps at least one whole digit and
            // always two decimals, so 0.5 prints as 'T-0.50'. Trim removes the sign column to_char
            // pads in front. D takes the session's decimal separator.
            return "select 'T-' || trim(to_char(round(VERTICAL_COVER, 2), '9990D00')) from GA_PO_HC_HOUSE_CONN where FID = $id";
        }

        /// <summary>
        /// Get label definition for PostgreSQL
        /// </summary>
        protected override string GetPostgreSQL()
        {
            // Same format as the Oracle query. concat skips a null VERTICAL_COVER, so a point
            // without cover gets just 'T-' instead of no label.
            return "select concat('T-', trim(to_char(round(VERTICAL_COVER, 2), '9990D00'))) from GA_PO_HC_HOUSE_CONN where FID = $id";
        }

        /// <summary>
        /// Get label definition for SQLite
        /// </summary>
        protected override string GetSQLiteSQL()
        {
            // SQLite has no to_char. Rounded values longer than 7 characters show as hashes, like
            // an overflowing format mask. Decimals are not padded, so 1.5 shows as 'T-1.5'.
            return @"select concat('T-', trim(case when length(round(VERTICAL_COVER, 2)) > 7 then '########' else round(VERTICAL_COVER, 2) end))
from GA_PO_HC_HOUSE_CONN where FID = $id";
        }
    }
}
