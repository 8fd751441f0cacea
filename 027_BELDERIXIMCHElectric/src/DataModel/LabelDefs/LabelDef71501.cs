/*
 * Label definition for a segment that supplies one query per database, each combining a duct text
 * and a conductor text. The Oracle query calls a package function with $id, two inner queries
 * using :1, and the values 0 and 3. The SQLite and PostgreSQL queries instead return a fixed text,
 * the inner queries using :fid, and 0, 3 and 1 as USECOLOR, STYLE and WITHPOSITION.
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
    class LabelDef71501 : LabelSQLBase
    {
		protected override string GetOracleSQL()
		{
            return @"select 
 el_util_norlavan.getsegmentcslabeltext(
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
  3) labeltext 
from 
 dual";

        }

        /// <summary>
        /// The duct dimension is printed with printf '%d', so 125.7 shows as 125. The PostgreSQL
        /// query rounds it to 126, and Oracle uses the raw value.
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
 3 as STYLE,
 1 as WITHPOSITION";
		}

		/// <summary>
		/// Unlike the SQLite query, this one reads from EL_SEGMENT by $id, so it returns no row
		/// when that segment does not exist.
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
 3 as STYLE,
 1 as WITHPOSITION
 from
  EL_SEGMENT
 where
  FID = $id";
		}
	}
}
