/*
 * Supplies one label query per database dialect for a pipe section, filtered to the WW_PI_SECTION
 * row whose FID matches the $id placeholder. Every version outer-joins the sewer, utilisation,
 * material, profile and profile type tables, so a missing lookup only empties its part of the
 * label. The first line holds utilisation, profile and material, and the \P sequence starts a
 * second line with year, length, slope and flow arrow.
 */
namespace BELDERIX.IM.CH.Wastewater.DataModel.LabelDefs
{
  using BELDERIX.IM.API.DataModel;
  using BELDERIX.IM.API.Functions;

  /// <summary>
  /// Label Definition for Pipe Section
  /// </summary>
  internal class LabelDef2609 : LabelSQLBase
  {
    /// <inheritdoc />
    protected override string GetOracleSQL()
    {
      // Oracle's || treats null as an empty string, so each null case drops its part. Line one is
      // the utilisation code plus a space, then the profile code except K and R, then the
      // dimensions. For K the dimensions are DIMENSION_1 plus a space, or DIMENSION_2 when
      // DIMENSION_1 is null. Other types give DIMENSION_1/DIMENSION_2 plus a space: type E with
      // 600 and 900 gives E600/900, while R with 300 and 300 gives 300/300. Line two is the
      // creation year and the length rounded to 2 places (12.346 becomes 12.35). Then comes the
      // slope rounded to 1 place with ‰, skipped when null or 0.
      const string commonSql =
        @"select
 (case when UT.SHORT_VALUE is null then null else UT.SHORT_VALUE || ' ' end) ||
 (case PT.SHORT_VALUE when 'K' then null else (case PT.SHORT_VALUE when 'R' then null else PT.SHORT_VALUE end)  end) ||
 (case PT.SHORT_VALUE when 'K' then (case when S.DIMENSION_1 is null then S.DIMENSION_2 || ' ' else S.DIMENSION_1 || ' ' end) else (case PT.SHORT_VALUE || S.DIMENSION_2 when 'K' then null when 'K0' then null else (case PT.SHORT_VALUE || S.DIMENSION_1 when 'K' then S.DIMENSION_2 || ' ' when 'K0' then S.DIMENSION_2 || ' ' else S.DIMENSION_1 || '/' || S.DIMENSION_2 || ' ' end) end) end) ||
 (case when MA.SHORT_VALUE is null then null else MA.SHORT_VALUE || ' ' end) ||
 '\P' ||
 (case when S.DATE_CREATION is null then null else to_char(S.DATE_CREATION, 'YYYY') || ' ' end) ||
 (case when S.PIPE_LENGTH is null then null when S.PIPE_LENGTH = 0 then null else round(S.PIPE_LENGTH, 2) || ' ' end) ||
 (case when S.PIPE_SLOPE is null then null when S.PIPE_SLOPE = 0 then null else round(S.PIPE_SLOPE, 1) || '‰ ' end) ||
 (case when S.ARROW_DIR is null then null when S.ARROW_DIR = 1 then ' \U+2192' when S.ARROW_DIR = 0 then ' \U+2190' end)
from
 WW_PI_SECTION S
left join WW_PI_SEWER SW on S.FID_PI_SEWER = SW.FID
left join WW_UTILISATION_TBD UT on SW.ID_UTILISATION = UT.ID
left join WW_PI_MATERIAL_TBD MA on S.ID_MATERIAL = MA.ID
left join WW_PI_SECTION_PROFILE PRO on S.FID_PI_SECTION_PROFILE = PRO.FID
left join WW_PI_PROFILE_TYPE_TBD PT on PRO.ID_TYPE = PT.ID
where
 S.FID = $id";
    
      return commonSql;
    }

    /// <inheritdoc />
    protected override string GetSQLiteSQL()
    {
      // The logic matches the Oracle query, but the parts are wrapped in concat, which skips null
      // arguments, so a missing part does not blank the whole label. The year comes from
      // strftime('%Y'). An ARROW_DIR of 1 appends the Unicode right arrow and 0 the left arrow;
      // any other value adds nothing.
      const string sqliteSql =
        @"select
 concat((case when UT.SHORT_VALUE is null then null else UT.SHORT_VALUE || ' ' end),
 (case PT.SHORT_VALUE when 'K' then null else (case PT.SHORT_VALUE when 'R' then null else PT.SHORT_VALUE end)  end),
 (case PT.SHORT_VALUE when 'K' then (case when S.DIMENSION_1 is null then concat(S.DIMENSION_2, ' ') else S.DIMENSION_1 || ' ' end) else (case concat(PT.SHORT_VALUE, S.DIMENSION_2) when 'K' then null when 'K0' then null else (case concat(PT.SHORT_VALUE, S.DIMENSION_1) when 'K' then concat(S.DIMENSION_2, ' ') when 'K0' then concat(S.DIMENSION_2, ' ') else concat(S.DIMENSION_1, '/', S.DIMENSION_2, ' ') end) end) end),
 (case when MA.SHORT_VALUE is null then null else MA.SHORT_VALUE || ' ' end),
 '\P' ,
 (case when S.DATE_CREATION is null then null else strftime('%Y', S.DATE_CREATION) || ' ' end),
 (case when S.PIPE_LENGTH is null then null when S.PIPE_LENGTH = 0 then null else round(S.PIPE_LENGTH, 2) || ' ' end),
 (case when S.PIPE_SLOPE is null then null when S.PIPE_SLOPE = 0 then null else round(S.PIPE_SLOPE, 1) || '‰ ' end),
 (case when S.ARROW_DIR is null then null when S.ARROW_DIR = 1 then ' \U+2192' when S.ARROW_DIR = 0 then ' \U+2190' end))
from
 WW_PI_SECTION S
left join WW_PI_SEWER SW on S.FID_PI_SEWER = SW.FID
left join WW_UTILISATION_TBD UT on SW.ID_UTILISATION = UT.ID
left join WW_PI_MATERIAL_TBD MA on S.ID_MATERIAL = MA.ID
left join WW_PI_SECTION_PROFILE PRO on S.FID_PI_SECTION_PROFILE = PRO.FID
left join WW_PI_PROFILE_TYPE_TBD PT on PRO.ID_TYPE = PT.ID
where
 S.FID = $id";
  
      return sqliteSql;
    }

    /// <inheritdoc />
    protected override string GetPostgreSQL()
    {
      // Like the SQLite form, the parts are joined with concat so that nulls drop out, because ||
      // on a null would null the whole result here. The year comes from to_char with YYYY, as in
      // Oracle.
      const string commonSql =
        @"select
 concat((case when UT.SHORT_VALUE is null then null else UT.SHORT_VALUE || ' ' end),
 (case PT.SHORT_VALUE when 'K' then null else (case PT.SHORT_VALUE when 'R' then null else PT.SHORT_VALUE end)  end),
 (case PT.SHORT_VALUE when 'K' then (case when S.DIMENSION_1 is null then concat(S.DIMENSION_2, ' ') else S.DIMENSION_1 || ' ' end) else (case concat(PT.SHORT_VALUE, S.DIMENSION_2) when 'K' then null when 'K0' then null else (case concat(PT.SHORT_VALUE, S.DIMENSION_1) when 'K' then concat(S.DIMENSION_2, ' ') when 'K0' then concat(S.DIMENSION_2, ' ') else concat(S.DIMENSION_1, '/', S.DIMENSION_2, ' ') end) end) end),
 (case when MA.SHORT_VALUE is null then null else MA.SHORT_VALUE || ' ' end),
 '\P' ,
 (case when S.DATE_CREATION is null then null else to_char(S.DATE_CREATION, 'YYYY') || ' ' end),
 (case when S.PIPE_LENGTH is null then null when S.PIPE_LENGTH = 0 then null else round(S.PIPE_LENGTH, 2) || ' ' end),
 (case when S.PIPE_SLOPE is null then null when S.PIPE_SLOPE = 0 then null else round(S.PIPE_SLOPE, 1) || '‰ ' end),
 (case when S.ARROW_DIR is null then null when S.ARROW_DIR = 1 then ' \U+2192' when S.ARROW_DIR = 0 then ' \U+2190' end))
from
 WW_PI_SECTION S
left join WW_PI_SEWER SW on S.FID_PI_SEWER = SW.FID
left join WW_UTILISATION_TBD UT on SW.ID_UTILISATION = UT.ID
left join WW_PI_MATERIAL_TBD MA on S.ID_MATERIAL = MA.ID
left join WW_PI_SECTION_PROFILE PRO on S.FID_PI_SECTION_PROFILE = PRO.FID
left join WW_PI_PROFILE_TYPE_TBD PT on PRO.ID_TYPE = PT.ID
where
 S.FID = $id";
      return commonSql;
    }
  }
}
