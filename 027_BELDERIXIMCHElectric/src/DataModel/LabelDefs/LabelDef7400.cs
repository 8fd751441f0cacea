/*
 * Label for a cross-section duct: its snap point's position text, or, when that text is null, the
 * negated position number. For example, number 4 gives -4. The inner join drops ducts without a
 * snap point.
 */
using System.Linq;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.BaseFeatureRules;

using BELDERIX.IM.API.DataModel;

namespace BELDERIX.IM.CH.Electric.DataModel.LabelDefs
{
    class LabelDef7400 : LabelSQLBase
    {
		protected override string GetOracleSQL()
		{
            return @"select nvl(s.position_number_text, s.position_number*-1) from EL_CS_DUCT d, EL_SNAPPOINT s where d.fid=$id and d.fid_snappoint = s.fid";

        }
        

		protected override string GetSQLiteSQL()
		{
			return @"select coalesce(s.position_number_text, s.position_number*-1) from EL_CS_DUCT d, EL_SNAPPOINT s where d.fid=$id and d.fid_snappoint = s.fid";
		}

		protected override string GetPostgreSQL()
		{
            // PostgreSQL's coalesce needs matching types, so the number is turned into text with
            // to_char first.
            return @"select coalesce(S.POSITION_NUMBER_TEXT, to_char(S.POSITION_NUMBER *- 1, '99')) from EL_CS_DUCT D, EL_SNAPPOINT S where D.FID = $id and D.FID_SNAPPOINT = S.FID";
		}
	}
}
