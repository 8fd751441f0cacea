/*
 * Supplies the label text query for label definition 10001 in three SQL dialects, each joining the
 * cross-section conductor $id to its snap point.
 */
using BELDERIX.IM.API.DataModel;

namespace BELDERIX.IM.CH.Electric.DataModel.LabelDefs
{
    class LabelDef10001 : LabelSQLBase
    {
        protected override string GetOracleSQL()
        {
            // Yields null when the conductor has no segment conductor; otherwise the position
            // text, or else the negated number, e.g. POSITION_NUMBER 3 with no text gives -3.
            return "select DECODE(c.FID_SEGMENT_CONDUCTOR,null,null,NVL(s.POSITION_NUMBER_TEXT, s.POSITION_NUMBER*-1)) from EL_CS_CONDUCTOR c, el_snappoint s where c.fid=$id and c.fid_snappoint = s.fid";
        }

        protected override string GetSQLiteSQL()
        {
            return "SELECT \r\n                CASE\r\n\t                WHEN c.FID_SEGMENT_CONDUCTOR IS NULL THEN NULL\r\n\t                ELSE COALESCE(s.POSITION_NUMBER_TEXT, s.POSITION_NUMBER*-1) \r\n                END\r\n                FROM EL_CS_CONDUCTOR c, el_snappoint s WHERE c.fid=$id AND c.fid_snappoint = s.fid";
        }

        protected override string GetPostgreSQL()
        {
            return "select case when C.FID_SEGMENT_CONDUCTOR is null then null else coalesce(S.POSITION_NUMBER_TEXT, to_char(S.POSITION_NUMBER *- 1, '99')) end from EL_CS_CONDUCTOR C, EL_SNAPPOINT S where C.FID = $id and C.FID_SNAPPOINT = S.FID";
        }
    }
}
