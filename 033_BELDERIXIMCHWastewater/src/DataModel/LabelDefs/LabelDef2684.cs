/*
 * Labels a pipe section point in WW_PO_SE_SECTION_P with its REF_Z rounded to two decimals.
 */
namespace BELDERIX.IM.CH.Wastewater.DataModel.LabelDefs
{
  using BELDERIX.IM.API.DataModel;
  using BELDERIX.IM.API.Functions;

  /// <summary>
  /// Label Definition for Pipe Section Part
  /// </summary>
  internal class LabelDef2684 : LabelSQLBase
  {
    /// <inheritdoc />
    protected override string GetOracleSQL()
    {
      // The mask 9G999D00 adds a group separator and always two decimals, and ltrim drops the
      // leading blank that to_char keeps for the sign, so 1234.5 becomes 1,234.50 under comma and
      // period separators.
      const string commonSql = "select ltrim(to_char(round(REF_Z, 2), '9G999D00')) from WW_PO_SE_SECTION_P where FID = $id";
      return commonSql;
    }

    /// <inheritdoc />
    protected override string GetSQLiteSQL()
    {
      // SQLite returns the plain rounded number with no fixed decimals, so 1234.5 stays 1234.5.
      const string sqliteSql = "select round(REF_Z, 2) from WW_PO_SE_SECTION_P where FID = $id";
      return sqliteSql;
    }

    /// <inheritdoc />
    protected override string GetPostgreSQL()
    {
      const string commonSql = "select ltrim(to_char(round(REF_Z, 2), '9G999D00')) from WW_PO_SE_SECTION_P where FID = $id";
      return commonSql;
    }
  }
}
