/*
 * Builds the two-line label for WW_PO_SW_SEWAGE_WORKS, selected by FID = $id, with D: showing
 * REF_Z and S: showing BOTTOM_ELEVATION.
 */
namespace BELDERIX.IM.CH.Wastewater.DataModel.LabelDefs
{
  using BELDERIX.IM.API.DataModel;
  using BELDERIX.IM.API.Functions;

  /// <summary>
  /// Label Definition for SewageWorks
  /// </summary>
  internal class LabelDef2693 : LabelSQLBase
  {
    /// <inheritdoc />
    protected override string GetOracleSQL()
    {
      // A null REF_Z shows as "- " with a trailing space, and a null bottom as a single "-".
      const string commonSql = "select 'D: ' || nvl(to_char(REF_Z), '- ') || '\\P' || 'S: ' || nvl(to_char(BOTTOM_ELEVATION), '-') from WW_PO_SW_SEWAGE_WORKS where FID = $id";
      return commonSql;
    }

    /// <inheritdoc />
    protected override string GetSQLiteSQL()
    {
      const string sqliteSql = "select 'D: ' || coalesce(REF_Z, '- ') || '\\P' || 'S: ' || coalesce(BOTTOM_ELEVATION, '-') from WW_PO_SW_SEWAGE_WORKS where FID = $id";
      return sqliteSql;
    }

    /// <inheritdoc />
    protected override string GetPostgreSQL()
    {
      // Both values are cast to text because coalesce needs them to match the string fallback.
      const string commonSql = "select 'D: ' || coalesce(cast(REF_Z as text), '- ') || '\\P' || 'S: ' || coalesce(cast(BOTTOM_ELEVATION as text), '-') from WW_PO_SW_SEWAGE_WORKS where FID = $id";
      return commonSql;
    }
  }
}
