/*
 * Defines a polyline display view that joins WW_GEN_UP_L line geometry to WW_PI_SECTION attributes
 * and, where one exists, to the section's WW_PI_SEWER row. It holds one SQL text for each database
 * (Oracle, SQLite and PostgreSQL), and all three return the same columns with the same rules. The
 * constructor sets the view name, caption and geometry type. The three overrides only return query
 * text, so any change to a column or rule must be made in all three to keep them alike.
 */
using BELDERIX.IM.API.DataModel;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Wastewater.DataModel.Views
{
    /// <summary>
    /// WW_V_DSP_GEN_UP_SECTION - Vue DSP - Collecteurs Généraux
    /// </summary>
    class WW_V_DSP_GEN_UP_SECTION : ViewSQLBase
    {
        /// <summary>
        /// The caption comes from the DB resources, and the polyline type matches the line geometry
        /// of WW_GEN_UP_L.
        /// </summary>
        internal WW_V_DSP_GEN_UP_SECTION()
        {
            ViewName = "WW_V_DSP_GEN_UP_SECTION";
            ViewCaption = DBResources.fcWW_V_DSP_GEN_UP_SECTION;
            Type = FeatureClassType.PolylineFeature;
        }

        /// <summary>
        /// Null dimensions are shown as 0, and the creation date is reduced to its year as text.
        /// Each function, state, owner and usage value comes from the sewer when it is set, and
        /// otherwise falls back to the section. That includes the case where the left join finds no
        /// sewer. DIMENSION depends on the section's profile. When the profile has ID_TYPE 3, the
        /// second dimension is used unless it is null or 0, and then the first is used. Every other
        /// profile, or no profile, uses the first. For example, type 3 with 300/200 gives 200, type
        /// 3 with 300/0 gives 300, and any other type with 300/200 gives 300. The inner join drops
        /// lines that have no matching section. The where clause keeps only lines whose attribute
        /// class is WW_PI_SECTION, matched by upper-cased name in TB_DICTIONARY.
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
 WW_GEN_UP_L L
join WW_PI_SECTION S on L.FID_ATTR = S.FID
left outer join WW_PI_SEWER SEWER on S.FID_PI_SEWER = SEWER.FID
where
 L.F_CLASS_ID_ATTR = (select F_CLASS_ID from TB_DICTIONARY where upper(F_CLASS_NAME) = 'WW_PI_SECTION')";
        }

        /// <summary>
        /// SQLite has no nvl, to_char or decode, so this text uses coalesce, strftime('%Y') and
        /// nested case expressions to give the same results as the Oracle text.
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
 WW_GEN_UP_L L
join WW_PI_SECTION S on L.FID_ATTR = S.FID
left outer join WW_PI_SEWER SEWER on S.FID_PI_SEWER = SEWER.FID
where
 L.F_CLASS_ID_ATTR = (select F_CLASS_ID from TB_DICTIONARY where upper(F_CLASS_NAME) = 'WW_PI_SECTION')";
        }

        /// <summary>
        /// PostgreSQL shares the coalesce and case forms of the SQLite text, but keeps to_char with
        /// 'YYYY' for the year as in the Oracle text.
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
 WW_GEN_UP_L L
join WW_PI_SECTION S on L.FID_ATTR = S.FID
left outer join WW_PI_SEWER SEWER on S.FID_PI_SEWER = SEWER.FID
where
 L.F_CLASS_ID_ATTR = (select F_CLASS_ID from TB_DICTIONARY where upper(F_CLASS_NAME) = 'WW_PI_SECTION')";
        }
    }
}
