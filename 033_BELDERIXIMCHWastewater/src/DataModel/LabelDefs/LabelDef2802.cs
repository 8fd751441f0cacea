/*
 * Labels a measurement point in WW_MI_MEASUREMENT_P with T- followed by VERTICAL_COVER rounded to
 * two decimals.
 */
namespace BELDERIX.IM.CH.Wastewater.DataModel.LabelDefs
{
  using BELDERIX.IM.API.DataModel;
  using BELDERIX.IM.API.Functions;

  /// <summary>
  /// Label Definition for MeasurementPoint
  /// </summary>
  internal class LabelDef2802 : LabelSQLBase
  {
    /// <inheritdoc />
    protected override string GetOracleSQL()
    {
      // The mask 9990D00 keeps a zero before the decimal point and two decimals, and trim removes
      // the sign blank, so 0.5 gives T-0.50.
      const string commonSql = "select 'T-' || trim(to_char(round(VERTICAL_COVER, 2), '9990D00')) from WW_MI_MEASUREMENT_P where FID = $id";
      return commonSql;
    }

    /// <inheritdoc />
    protected override string GetSQLiteSQL()
    {
      // SQLite has no format mask, so 0.5 gives T-0.5.
      const string sqliteSql = "select 'T-' || round(VERTICAL_COVER, 2) from WW_MI_MEASUREMENT_P where FID = $id";
      return sqliteSql;
    }
    
    /// <inheritdoc />
    protected override string GetPostgreSQL()
    {
      const string commonSql = "select 'T-' || trim(to_char(round(VERTICAL_COVER, 2), '9990D00')) from WW_MI_MEASUREMENT_P where FID = $id";
      return commonSql;
    }
  }
}
