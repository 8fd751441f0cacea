/*
 * Builds a two-line manhole label from WW_PO_MA_MANHOLE for the row whose FID matches $id. The
 * first line is D: with REF_Z, the second S: with BOTTOM_ELEVATION.
 */
namespace BELDERIX.IM.CH.Wastewater.DataModel.LabelDefs
{
  using BELDERIX.IM.API.DataModel;
  using BELDERIX.IM.API.Functions;

  /// <summary>
  /// Label Definition for Manhole
  /// </summary>
  internal class LabelDef2653 : LabelSQLBase
  {
    /// <inheritdoc />
    protected override string GetOracleSQL()
    {
      // A null REF_Z shows as "- " and a null bottom as "-": REF_Z 452.3 with no bottom gives D:
      // 452.3\PS: -.
      const string commonSql = "select 'D: ' || nvl(to_char(REF_Z), '- ') || '\\P' || 'S: ' || nvl(to_char(BOTTOM_ELEVATION), '-') from WW_PO_MA_MANHOLE where FID = $id";
      return commonSql;
    }

    /// <inheritdoc />
    protected override string GetSQLiteSQL()
    {
      const string sqliteSql = "select 'D: ' || coalesce(REF_Z, '- ') || '\\P' || 'S: ' || coalesce(BOTTOM_ELEVATION, '-') from WW_PO_MA_MANHOLE where FID = $id";
      return sqliteSql;
    }
    
    /// <inheritdoc />
    protected override string GetPostgreSQL()
    {
      // The values are cast to text so that coalesce gets arguments of the same type as the
      // fallback string.
      const string commonSql = "select 'D: ' || coalesce(cast(REF_Z as text), '- ') || '\\P' || 'S: ' || coalesce(cast(BOTTOM_ELEVATION as text), '-') from WW_PO_MA_MANHOLE where FID = $id";
      return commonSql;
    }
  }
}
