/*
 * Builds a one-line label for the WW_PI_SECTION row matched by $id by joining these parts in
 * order: usage code, profile value, dimensions, material, creation year, length, slope and a
 * direction suffix. Each part carries its own trailing separator. Left joins keep the section when
 * the sewer, usage, material or profile lookups are missing, and such parts then contribute
 * nothing. The three overrides hold the same logic, differing only in concatenation and date
 * functions.
 */
using System.Linq;
using BELDERIX.IM.API.DataModel;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Wastewater.DataModel.LabelDefs
{
    internal class LabelDef2608 : LabelSQLBase
    {
        /// <summary>
        /// Oracle treats a null operand of || as an empty string, so one missing part leaves the
        /// rest intact. Profiles 'K' and 'R' print no profile value, and other values print it
        /// directly before the dimensions with no space. For 'K' only DIMENSION_1 follows, or
        /// DIMENSION_2 when DIMENSION_1 is null; otherwise DIMENSION_1/DIMENSION_2 is printed
        /// unless the 'K'/'K0' tests on the joined text match. Length and slope are dropped when
        /// null or 0. ARROW_DIR values other than 0 and 1 add nothing. Example: profile 'K',
        /// DIMENSION_1 300, material 'X', 1985, length 45.678, slope 12.34 gives '300 X 1985 45.68
        /// 12.3‰ '.
        /// </summary>
        protected override string GetOracleSQL()
        {
            return @"select
 (case when UT.SHORT_VALUE is null then null else UT.SHORT_VALUE || ' ' end) ||
 (case PT.SHORT_VALUE when 'K' then null else (case PT.SHORT_VALUE when 'R' then null else PT.SHORT_VALUE end)  end) ||
 (case PT.SHORT_VALUE when 'K' then (case when S.DIMENSION_1 is null then S.DIMENSION_2 || ' ' else S.DIMENSION_1 || ' ' end) else (case PT.SHORT_VALUE || S.DIMENSION_2 when 'K' then null when 'K0' then null else (case PT.SHORT_VALUE || S.DIMENSION_1 when 'K' then S.DIMENSION_2 || ' ' when 'K0' then S.DIMENSION_2 || ' ' else S.DIMENSION_1 || '/' || S.DIMENSION_2 || ' ' end) end) end) ||
 (case when MA.SHORT_VALUE is null then null else MA.SHORT_VALUE || ' ' end) ||
 (case when S.DATE_CREATION is null then null else to_char(S.DATE_CREATION, 'YYYY') || ' ' end) ||
 (case when S.PIPE_LENGTH is null then null when S.PIPE_LENGTH = 0 then null else round(S.PIPE_LENGTH, 2) || ' ' end) ||
 (case when S.PIPE_SLOPE is null then null when S.PIPE_SLOPE = 0 then null else round(S.PIPE_SLOPE, 1) || '‰ ' end) ||
 (case when S.ARROW_DIR is null then null when S.ARROW_DIR = 1 then ' \U+2192' when S.ARROW_DIR = 0 then' \U+2190' end)
from
 WW_PI_SECTION S
left join WW_PI_SEWER SW on S.FID_PI_SEWER = SW.FID
left join WW_UTILISATION_TBD UT on SW.ID_UTILISATION = UT.ID
left join WW_PI_MATERIAL_TBD MA on S.ID_MATERIAL = MA.ID
left join WW_PI_SECTION_PROFILE PRO on S.FID_PI_SECTION_PROFILE = PRO.FID
left join WW_PI_PROFILE_TYPE_TBD PT on PRO.ID_TYPE = PT.ID
where
 S.FID = $id";
        }

        /// <summary>
        /// concat skips null arguments, so absent parts vanish here too. The inner || joins only
        /// run on values already tested as non-null. The year is taken with strftime('%Y').
        /// </summary>
        protected override string GetSQLiteSQL()
        {
            return @"select
 concat((case when UT.SHORT_VALUE is null then null else UT.SHORT_VALUE || ' ' end),
 (case PT.SHORT_VALUE when 'K' then null else (case PT.SHORT_VALUE when 'R' then null else PT.SHORT_VALUE end)  end),
 (case PT.SHORT_VALUE when 'K' then (case when S.DIMENSION_1 is null then concat(S.DIMENSION_2, ' ') else concat(S.DIMENSION_1, ' ') end) else (case concat(PT.SHORT_VALUE, S.DIMENSION_2) when 'K' then null when 'K0' then null else (case concat(PT.SHORT_VALUE, S.DIMENSION_1) when 'K' then concat(S.DIMENSION_2, ' ') when 'K0' then concat(S.DIMENSION_2, ' ') else concat(S.DIMENSION_1, '/', S.DIMENSION_2, ' ') end) end) end),
 (case when MA.SHORT_VALUE is null then null else MA.SHORT_VALUE || ' ' end),
 (case when S.DATE_CREATION is null then null else strftime('%Y', S.DATE_CREATION) || ' ' end),
 (case when S.PIPE_LENGTH is null then null when S.PIPE_LENGTH = 0 then null else round(S.PIPE_LENGTH, 2) || ' ' end),
 (case when S.PIPE_SLOPE is null then null when S.PIPE_SLOPE = 0 then null else round(S.PIPE_SLOPE, 1) || '‰ ' end),
 (case when S.ARROW_DIR is null then null when S.ARROW_DIR = 1 then ' \U+2192' when S.ARROW_DIR = 0 then' \U+2190' end))
from
 WW_PI_SECTION S
left join WW_PI_SEWER SW on S.FID_PI_SEWER = SW.FID
left join WW_UTILISATION_TBD UT on SW.ID_UTILISATION = UT.ID
left join WW_PI_MATERIAL_TBD MA on S.ID_MATERIAL = MA.ID
left join WW_PI_SECTION_PROFILE PRO on S.FID_PI_SECTION_PROFILE = PRO.FID
left join WW_PI_PROFILE_TYPE_TBD PT on PRO.ID_TYPE = PT.ID
where
 S.FID = $id";
        }

        /// <summary>
        /// Identical to the SQLite text except that the year comes from to_char with 'YYYY', as in
        /// the Oracle text.
        /// </summary>
        protected override string GetPostgreSQL()
        {
            return @"select
 concat((case when UT.SHORT_VALUE is null then null else UT.SHORT_VALUE || ' ' end),
 (case PT.SHORT_VALUE when 'K' then null else (case PT.SHORT_VALUE when 'R' then null else PT.SHORT_VALUE end)  end),
 (case PT.SHORT_VALUE when 'K' then (case when S.DIMENSION_1 is null then concat(S.DIMENSION_2, ' ') else concat(S.DIMENSION_1, ' ') end) else (case concat(PT.SHORT_VALUE, S.DIMENSION_2) when 'K' then null when 'K0' then null else (case concat(PT.SHORT_VALUE, S.DIMENSION_1) when 'K' then concat(S.DIMENSION_2, ' ') when 'K0' then concat(S.DIMENSION_2, ' ') else concat(S.DIMENSION_1, '/', S.DIMENSION_2, ' ') end) end) end),
 (case when MA.SHORT_VALUE is null then null else MA.SHORT_VALUE || ' ' end),
 (case when S.DATE_CREATION is null then null else to_char(S.DATE_CREATION, 'YYYY') || ' ' end),
 (case when S.PIPE_LENGTH is null then null when S.PIPE_LENGTH = 0 then null else round(S.PIPE_LENGTH, 2) || ' ' end),
 (case when S.PIPE_SLOPE is null then null when S.PIPE_SLOPE = 0 then null else round(S.PIPE_SLOPE, 1) || '‰ ' end),
 (case when S.ARROW_DIR is null then null when S.ARROW_DIR = 1 then ' \U+2192' when S.ARROW_DIR = 0 then' \U+2190' end))
from
 WW_PI_SECTION S
left join WW_PI_SEWER SW on S.FID_PI_SEWER = SW.FID
left join WW_UTILISATION_TBD UT on SW.ID_UTILISATION = UT.ID
left join WW_PI_MATERIAL_TBD MA on S.ID_MATERIAL = MA.ID
left join WW_PI_SECTION_PROFILE PRO on S.FID_PI_SECTION_PROFILE = PRO.FID
left join WW_PI_PROFILE_TYPE_TBD PT on PRO.ID_TYPE = PT.ID
where
 S.FID = $id";
        }
    }
}
