/*
 * Builds a depth label for feature $id from EL_SEGMENT_COVERAGE, prefixing the depth with T-.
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
    class LabelDef7250 : LabelSQLBase
    {
		/// <summary>
		/// Depth 1.5 becomes T-1.50 here, since trim removes the space to_char keeps for the sign.
		/// The SQLite query gives T-1.5 instead.
		/// </summary>
		const string commonSql = @"select 'T-'||trim(to_char(round(DEPTH,2), '9990D00')) from EL_SEGMENT_COVERAGE where FID = $id";

		protected override string GetOracleSQL()
		{
			return commonSql;
		}

		protected override string GetSQLiteSQL()
		{
			return @"select 'T-'|| round(DEPTH,2) from EL_SEGMENT_COVERAGE where FID = $id";
		}

		protected override string GetPostgreSQL()
		{
			return commonSql;
		}

    }
}
