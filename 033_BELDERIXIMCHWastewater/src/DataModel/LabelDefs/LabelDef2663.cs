/*
 * Builds the same two-line label for WW_PO_SC_SPEC_CONSTR, selected by FID = $id, with D: followed
 * by REF_Z and S: followed by BOTTOM_ELEVATION.
 */
namespace BELDERIX.IM.CH.Wastewater.DataModel.LabelDefs
{
  using BELDERIX.IM.API.DataModel;
  using BELDERIX.IM.API.Functions;

  /// <summary>
  /// Label Definition for SpecConstruction
  /// </summary>
  internal class LabelDef2663 : LabelSQLBase
  {
    /// <inheritdoc />
    protected override string GetOracleSQL()
    {
      // Oracle converts the numbers with to_char, and nvl puts a dash in place of a null value.
      const string commonSql = "select 'D: ' || nvl(to_char(REF_Z), '- ') || '\\P' || 'S: ' || nvl(to_char(BOTTOM_ELEVATION), '-') from WW_PO_SC_SPEC_CONSTR where FID = $id";
      return commonSql;
    }

    /// <inheritdoc />
    protected override string GetSQLiteSQL()
    {
      // SQLite's dynamic typing lets coalesce mix the numeric columns with the dash fallback
      // without a cast.
      const string sqliteSql = "select 'D: ' || coalesce(REF_Z, '- ') || '\\P' || 'S: ' || coalesce(BOTTOM_ELEVATION, '-') from WW_PO_SC_SPEC_CONSTR where FID = $id";
      return sqliteSql;
    }

    /// <inheritdoc />
    protected override string GetPostgreSQL()
    {
      const string commonSql = "select 'D: ' || coalesce(cast(REF_Z as text), '- ') || '\\P' || 'S: ' || coalesce(cast(BOTTOM_ELEVATION as text), '-') from WW_PO_SC_SPEC_CONSTR where FID = $id";
      return commonSql;
    }
  }
}
