/*
 * Defines a line view over WW_GEN_WP_L geometries whose attributes come from the WW_PI_SECTION row
 * each line points to. Where the linked WW_PI_SEWER has a non-null value, it takes precedence over
 * the section's own. The constructor fixes the view name, caption and line geometry type, and each
 * override returns the equivalent SELECT for Oracle, SQLite or PostgreSQL.
 */
using System;
using System.Linq;
using BELDERIX.IM.API.DataModel;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Wastewater.DataModel.Views
{
    internal class WW_V_DSP_GEN_WP_SECTION : ViewSQLBase
    {
        internal WW_V_DSP_GEN_WP_SECTION()
        {
            this.ViewName = "WW_V_DSP_GEN_WP_SECTION";
            this.ViewCaption = BELDERIX.IM.CH.Wastewater.DataModel.DBResources.fcWW_V_DSP_GEN_WP_SECTION;
            this.Type = FeatureClassType.Line;
        }

        /// <summary>
        /// The inner join drops lines with no matching section. The left join keeps sections
        /// without a sewer, and nvl then falls back to the section value. Null dimensions read as
        /// 0, and DATE_CREATION is cut to its four-digit year. DIMENSION uses DIMENSION_2 when the
        /// section profile has ID_TYPE 3 and DIMENSION_2 is neither null nor 0; otherwise it uses
        /// DIMENSION_1, including when there is no profile at all. Example: type 3 with 400 and 0
        /// gives 400, and with 400 and 600 gives 600.
        /// </summary>
        protected override string GetOracleSQL()
        {
            return @"select
 L.FID,
 L.GEOM,
 L.FID_ATTR,
 --l.isvirtual,
 S.ID_ACCURACY,
 S.ID_COATING_INSIDE,
 S.ID_COATING_OUTSIDE,
 S.ID_MATERIAL,
 nvl(S.DIMENSION_1, 0) DIMENSION_1,
 nvl(S.DIMENSION_2, 0) DIMENSION_2,
 to_char(S.DATE_CREATION, 'YYYY') DATE_CREATION,
 nvl(SEWER.ID_FUNCTION_HIER, S.ID_FUNCTION_HIER) ID_FUNCTION_HIER,
 nvl(SEWER.ID_FUNCTION_HYDR, S.ID_FUNCTION_HYDR) ID_FUNCTION_HYDR,
 nvl(SEWER.ID_FUNCTION_MELIO, S.ID_FUNCTION_MELIO) ID_FUNCTION_MELIO,
 nvl(SEWER.ID_UTILISATION, S.ID_UTILISATION) ID_UTILISATION,
 nvl(SEWER.ID_STATE, S.ID_STATE) ID_STATE,
 nvl(SEWER.IS_PWS, S.IS_PWS) IS_PWS,
 nvl(SEWER.FID_CONTACT_OWNER, S.FID_CONTACT_OWNER) FID_CONTACT_OWNER,
 decode((select decode(A.ID_TYPE, 3, S.FID_PI_SECTION_PROFILE, null) from WW_PI_SECTION_PROFILE A where S.FID_PI_SECTION_PROFILE = A.FID), null, DIMENSION_1, decode(DIMENSION_2, null, DIMENSION_1, 0, DIMENSION_1, DIMENSION_2)) DIMENSION
from
 WW_GEN_WP_L L
join WW_PI_SECTION S on L.FID_ATTR = S.FID
left outer join WW_PI_SEWER SEWER on S.FID_PI_SEWER = SEWER.FID
where
 L.F_CLASS_ID_ATTR = (select F_CLASS_ID from TB_DICTIONARY where upper(F_CLASS_NAME) = 'WW_PI_SECTION')";
        }

        /// <summary>
        /// Same columns as the Oracle text, with coalesce in place of nvl, strftime('%Y') for the
        /// year and nested case in place of decode. The WHERE clause keeps only lines whose
        /// F_CLASS_ID_ATTR equals the id that TB_DICTIONARY holds for WW_PI_SECTION, matched
        /// case-insensitively, so lines of other feature classes are left out.
        /// </summary>
        protected override string GetSQLiteSQL()
        {
            return @"select
 L.FID,
 L.GEOM,
 L.FID_ATTR,
 --l.isvirtual,
 S.ID_ACCURACY,
 S.ID_COATING_INSIDE,
 S.ID_COATING_OUTSIDE,
 S.ID_MATERIAL,
 coalesce(S.DIMENSION_1, 0) DIMENSION_1,
 coalesce(S.DIMENSION_2, 0) DIMENSION_2,
 strftime('%Y', S.DATE_CREATION) DATE_CREATION,
 coalesce(SEWER.ID_FUNCTION_HIER, S.ID_FUNCTION_HIER) ID_FUNCTION_HIER,
 coalesce(SEWER.ID_FUNCTION_HYDR, S.ID_FUNCTION_HYDR) ID_FUNCTION_HYDR,
 coalesce(SEWER.ID_FUNCTION_MELIO, S.ID_FUNCTION_MELIO) ID_FUNCTION_MELIO,
 coalesce(SEWER.ID_UTILISATION, S.ID_UTILISATION) ID_UTILISATION,
 coalesce(SEWER.ID_STATE, S.ID_STATE) ID_STATE,
 coalesce(SEWER.IS_PWS, S.IS_PWS) IS_PWS,
 coalesce(SEWER.FID_CONTACT_OWNER, S.FID_CONTACT_OWNER) FID_CONTACT_OWNER,
 case when (
    select
     case
      when A.ID_TYPE = 3 then S.FID_PI_SECTION_PROFILE
      else null
     end
    from
     WW_PI_SECTION_PROFILE A
    where
     S.FID_PI_SECTION_PROFILE = A.FID) is null then DIMENSION_1 else (
     case
      when DIMENSION_2 is null then DIMENSION_1
      when DIMENSION_2 = 0 then DIMENSION_1
      else DIMENSION_2
     end
    ) end DIMENSION
from
 WW_GEN_WP_L L
join WW_PI_SECTION S on L.FID_ATTR = S.FID
left outer join WW_PI_SEWER SEWER on S.FID_PI_SEWER = SEWER.FID
where
 L.F_CLASS_ID_ATTR = (select F_CLASS_ID from TB_DICTIONARY where upper(F_CLASS_NAME) = 'WW_PI_SECTION')";
        }

        /// <summary>
        /// Matches the SQLite text except that the year is formatted with to_char.
        /// </summary>
        protected override string GetPostgreSQL()
        {
            return @"select
 L.FID,
 L.GEOM,
 L.FID_ATTR,
 --l.isvirtual,
 S.ID_ACCURACY,
 S.ID_COATING_INSIDE,
 S.ID_COATING_OUTSIDE,
 S.ID_MATERIAL,
 coalesce(S.DIMENSION_1, 0) DIMENSION_1,
 coalesce(S.DIMENSION_2, 0) DIMENSION_2,
 to_char(S.DATE_CREATION, 'YYYY') DATE_CREATION,
 coalesce(SEWER.ID_FUNCTION_HIER, S.ID_FUNCTION_HIER) ID_FUNCTION_HIER,
 coalesce(SEWER.ID_FUNCTION_HYDR, S.ID_FUNCTION_HYDR) ID_FUNCTION_HYDR,
 coalesce(SEWER.ID_FUNCTION_MELIO, S.ID_FUNCTION_MELIO) ID_FUNCTION_MELIO,
 coalesce(SEWER.ID_UTILISATION, S.ID_UTILISATION) ID_UTILISATION,
 coalesce(SEWER.ID_STATE, S.ID_STATE) ID_STATE,
 coalesce(SEWER.IS_PWS, S.IS_PWS) IS_PWS,
 coalesce(SEWER.FID_CONTACT_OWNER, S.FID_CONTACT_OWNER) FID_CONTACT_OWNER,
 case when (
    select
     case
      when A.ID_TYPE = 3 then S.FID_PI_SECTION_PROFILE
      else null
     end
    from
     WW_PI_SECTION_PROFILE A
    where
     S.FID_PI_SECTION_PROFILE = A.FID) is null then DIMENSION_1 else (
     case
      when DIMENSION_2 is null then DIMENSION_1
      when DIMENSION_2 = 0 then DIMENSION_1
      else DIMENSION_2
     end
    ) end DIMENSION
from
 WW_GEN_WP_L L
join WW_PI_SECTION S on L.FID_ATTR = S.FID
left outer join WW_PI_SEWER SEWER on S.FID_PI_SEWER = SEWER.FID
where
 L.F_CLASS_ID_ATTR = (select F_CLASS_ID from TB_DICTIONARY where upper(F_CLASS_NAME) = 'WW_PI_SECTION')";
        }
    }
}
