/*
 * Defines a line view over WW_LINE geometries linked to sections. It exposes the section
 * attributes, with sewer values preferred where present, plus the line's ISVIRTUAL flag and the
 * sewer's ID_CONDITION and ID_RENOVATION_DEMAND. The constructor sets name, caption and line type,
 * and each override returns its dialect's SELECT.
 */
using System;
using System.Linq;
using BELDERIX.IM.API.DataModel;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Wastewater.DataModel.Views
{
    internal class WW_V_DSP_SECTION : ViewSQLBase
    {
        internal WW_V_DSP_SECTION()
        {
            this.ViewName = "WW_V_DSP_SECTION";
            this.ViewCaption = BELDERIX.IM.CH.Wastewater.DataModel.DBResources.fcWW_V_DSP_SECTION;
            this.Type = FeatureClassType.Line;
        }

        /// <summary>
        /// Lines without a section are excluded by the inner join, while a missing sewer only makes
        /// nvl fall back to section values. ID_CONDITION and ID_RENOVATION_DEMAND have no section
        /// fallback, so they stay null without a sewer. Null dimensions read as 0, and the creation
        /// date shows only its year. DIMENSION uses DIMENSION_2 for ID_TYPE 3 profiles unless it is
        /// null or 0, and DIMENSION_1 in every other case. Example: type 3 with 250 and 0 gives
        /// 250, and with 250 and 300 gives 300.
        /// </summary>
        protected override string GetOracleSQL()
        {
            return @"select
 L.FID,
 L.GEOM,
 L.FID_ATTR,
 L.ISVIRTUAL,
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
 decode((select decode(A.ID_TYPE, 3, S.FID_PI_SECTION_PROFILE, null) from WW_PI_SECTION_PROFILE A where S.FID_PI_SECTION_PROFILE = A.FID), null, DIMENSION_1, decode(DIMENSION_2, null, DIMENSION_1, 0, DIMENSION_1, DIMENSION_2)) DIMENSION,
 SEWER.ID_CONDITION,
 SEWER.ID_RENOVATION_DEMAND
from
 WW_LINE L
join WW_PI_SECTION S on L.FID_ATTR = S.FID
left outer join WW_PI_SEWER SEWER on S.FID_PI_SEWER = SEWER.FID
where
 L.F_CLASS_ID_ATTR = (select F_CLASS_ID from TB_DICTIONARY where upper(F_CLASS_NAME) = 'WW_PI_SECTION')";
        }

        /// <summary>
        /// Mirrors the Oracle text using coalesce, strftime('%Y') and case expressions. Only lines
        /// whose F_CLASS_ID_ATTR matches the TB_DICTIONARY class id of WW_PI_SECTION, with the name
        /// compared case-insensitively, appear in the view.
        /// </summary>
        protected override string GetSQLiteSQL()
        {
            return @"select
 L.FID,
 L.GEOM,
 L.FID_ATTR,
 L.ISVIRTUAL,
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
 case
  when (
    select
     case
      when A.ID_TYPE = 3 then S.FID_PI_SECTION_PROFILE
      else null
     end
    from
     WW_PI_SECTION_PROFILE A
    where
     S.FID_PI_SECTION_PROFILE = A.FID) is null then DIMENSION_1
  else (
     case
      when DIMENSION_2 is null then DIMENSION_1
      when DIMENSION_2 = 0 then DIMENSION_1
      else DIMENSION_2
     end
    )
 end DIMENSION,
 SEWER.ID_CONDITION,
 SEWER.ID_RENOVATION_DEMAND
from
 WW_LINE L
join WW_PI_SECTION S on L.FID_ATTR = S.FID
left outer join WW_PI_SEWER SEWER on S.FID_PI_SEWER = SEWER.FID
where
 L.F_CLASS_ID_ATTR = (select F_CLASS_ID from TB_DICTIONARY where upper(F_CLASS_NAME) = 'WW_PI_SECTION')";
        }

        /// <summary>
        /// Same as the SQLite text except that the creation year comes from to_char with 'YYYY'.
        /// </summary>
        protected override string GetPostgreSQL()
        {
            return @"select
 L.FID,
 L.GEOM,
 L.FID_ATTR,
 L.ISVIRTUAL,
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
 case
  when (
    select
     case
      when A.ID_TYPE = 3 then S.FID_PI_SECTION_PROFILE
      else null
     end
    from
     WW_PI_SECTION_PROFILE A
    where
     S.FID_PI_SECTION_PROFILE = A.FID) is null then DIMENSION_1
  else (
     case
      when DIMENSION_2 is null then DIMENSION_1
      when DIMENSION_2 = 0 then DIMENSION_1
      else DIMENSION_2
     end
    )
 end DIMENSION,
 SEWER.ID_CONDITION,
 SEWER.ID_RENOVATION_DEMAND
from
 WW_LINE L
join WW_PI_SECTION S on L.FID_ATTR = S.FID
left outer join WW_PI_SEWER SEWER on S.FID_PI_SEWER = SEWER.FID
where
 L.F_CLASS_ID_ATTR = (select F_CLASS_ID from TB_DICTIONARY where upper(F_CLASS_NAME) = 'WW_PI_SECTION')";
        }
    }
}
