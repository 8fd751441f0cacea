/*
 * Builds the two-line label for WW_PO_SI_SEEPAGE_INST, selected by FID = $id, with D: showing
 * REF_Z and S: showing BOTTOM_ELEVATION, split by \P.
 */
namespace BELDERIX.IM.CH.Wastewater.DataModel.LabelDefs
{
  using BELDERIX.IM.API.DataModel;
  using BELDERIX.IM.API.Functions;

  /// <summary>
  /// Label Definition for SeepageInst
  /// </summary>
  internal class LabelDef2673 : LabelSQLBase
  {
    /// <inheritdoc />
    protected override string GetOracleSQL()
    {
      // A null value becomes a dash. REF_Z 410 with BOTTOM_ELEVATION 407.5 gives D: 410\PS: 407.5.
      const string commonSql = "select 'D: ' || nvl(to_char(REF_Z), '- ') || '\\P' || 'S: ' || nvl(to_char(BOTTOM_ELEVATION), '-') from WW_PO_SI_SEEPAGE_INST where FID = $id";
      return commonSql;
    }

    /// <inheritdoc />
    protected override string GetSQLiteSQL()
    {
      const string sqliteSql = "select 'D: ' || coalesce(REF_Z, '- ') || '\\P' || 'S: ' || coalesce(BOTTOM_ELEVATION, '-') from WW_PO_SI_SEEPAGE_INST where FID = $id";
      return sqliteSql;
    }
    
    /// <inheritdoc />
    protected override string GetPostgreSQL()
    {
      // Cast to text keeps the coalesce arguments of one type.
      const string commonSql = "select 'D: ' || coalesce(cast(REF_Z as text), '- ') || '\\P' || 'S: ' || coalesce(cast(BOTTOM_ELEVATION as text), '-') from WW_PO_SI_SEEPAGE_INST where FID = $id";
      return commonSql;
    }
  }
}
