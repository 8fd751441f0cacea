/*
 * Cross-section origin label with flags 0 and 2, used as USECOLOR and STYLE in all three database
 * variants. Oracle delegates to getcslabeltext with the inner duct and conductor queries. SQLite
 * and PostgreSQL return those inner queries as columns beside a fixed text.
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
    class LabelDef7353 : LabelSQLBase
    {
		/// <summary>
		/// Inner queries are passed as string literals, so every single quote inside them is
		/// doubled. The :1 placeholder stays for the function to bind.
		/// </summary>
		protected override string GetOracleSQL()
		{
            return @"select
 el_util_norlavan.getcslabeltext(
  $id, 
  'select
    nvl(MAT.SHORT_VALUE, MAT.VALUE) || '' '' || D.DIMENSION_1
   from
    EL_DUCT D,
    EL_DUCT_MATERIAL_TBD MAT
   where
    D.FID = :1
    and D.ID_MATERIAL = MAT.ID (+)', 
  'select
    nvl(MAT.SHORT_VALUE, MAT.VALUE) || '' '' || SECT.VALUE
   from
    EL_CONDUCTOR C,
    EL_CONDUCTOR_MATERIAL_TBD MAT,
    EL_CONDUCTOR_SECTION_TBD SECT
   where
    C.FID = :1
    and C.ID_MATERIAL = MAT.ID (+)
    and C.ID_SECTION = SECT.ID (+)',
  0,
  2) labeltext
from
 dual";

        }

        /// <summary>
        /// printf '%d' turns the stored dimension into whole-number text, so 90.0 appears as 90
        /// rather than 90.0.
        /// </summary>
        protected override string GetSQLiteSQL()
		{
			return @"select
 'LABEL PLUGIN MISSING OR SQL NOT VALID',
 'select
   concat(coalesce(MAT.SHORT_VALUE, MAT.VALUE), '' '', printf(''%d'', D.DIMENSION_1))
  from
   EL_DUCT D
  left join EL_DUCT_MATERIAL_TBD MAT on D.ID_MATERIAL = MAT.ID
  where
   D.FID = :fid' as SQLLABELTEXTDUCT,
 'select
   concat(coalesce(MAT.SHORT_VALUE, MAT.VALUE), '' '', SECT.VALUE)
  from
   EL_CONDUCTOR C
  left join EL_CONDUCTOR_MATERIAL_TBD MAT on C.ID_MATERIAL = MAT.ID
  left join EL_CONDUCTOR_SECTION_TBD SECT on C.ID_SECTION = SECT.ID
  where
   C.FID = :fid' as SQLLABELTEXTCONDUCTOR,
 0 as USECOLOR,
 2 as STYLE";
		}

		/// <summary>
		/// The two inner queries use :fid, while the outer filter uses $id. These are two separate
		/// placeholders.
		/// </summary>
		protected override string GetPostgreSQL()
		{
			return @"select
 'LABEL PLUGIN MISSING OR SQL NOT VALID',
 'select
   concat(coalesce(MAT.SHORT_VALUE, MAT.VALUE), '' '', round(D.DIMENSION_1, 0))
  from
   EL_DUCT D
  left join EL_DUCT_MATERIAL_TBD MAT on D.ID_MATERIAL = MAT.ID
  where
   D.FID = :fid' as SQLLABELTEXTDUCT,
 'select
   concat(coalesce(MAT.SHORT_VALUE, MAT.VALUE), '' '', SECT.VALUE)
  from
   EL_CONDUCTOR C
  left join EL_CONDUCTOR_MATERIAL_TBD MAT on C.ID_MATERIAL = MAT.ID
  left join EL_CONDUCTOR_SECTION_TBD SECT on C.ID_SECTION = SECT.ID
  where
   C.FID = :fid' as SQLLABELTEXTCONDUCTOR,
 0 as USECOLOR,
 2 as STYLE
 from
  EL_CS_ORIGIN
 where
  FID = $id";
		}
	}
}
