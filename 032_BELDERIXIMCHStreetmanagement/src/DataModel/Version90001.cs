/*
 * Changes the ID_BARRIER_TYPE column of SM_CS_PT_ROUTE_P to a numeric type with precision 10 and
 * scale 0 on Oracle and PostgreSQL and leaves it unchanged on SQLite. It then puts the
 * SM_V_R_SECTION view under the REPORTS topic on every database.
 */
using System;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data.Doc.Core;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.API;
using BELDERIX.IM.API.DataModel;
using BELDERIX.IM.CH.Streetmanagement.Properties;
using BELDERIX.IM.CH.Streetmanagement.DataModel.Views;

namespace BELDERIX.IM.CH.Streetmanagement.DataModel
{
  /// <summary>
  /// Sets the document for the following version: 9.0.1
  /// </summary>
  internal static class Version90001
  {
    /// <summary>
    /// Sets the document version.
    /// </summary>
    /// <param name="updateHelper">The update helper.</param>
    /// <exception cref="System.ArgumentNullException">updateHelper</exception>
    internal static void SetVersion(Autodesk.Map.IM.Update.DocumentStructure updateHelper)
    {
      if (updateHelper == null) throw new ArgumentNullException("updateHelper");
      // Any database type other than SQLite, Oracle and PostgreSQL builds the changer but matches
      // neither branch, so the column stays as it is.
      if (updateHelper.Connection.Identifier.DatabaseType != "SQLite")
      {
        var changer = new DataModelChangeDataType(updateHelper, "SM_CS_PT_ROUTE_P", "ID_BARRIER_TYPE", Resources.genModulName);
        if (updateHelper.Connection.Identifier.DatabaseType == "Oracle")
          changer.ChangeOracleDataTypeOnColumn("NUMBER(10, 0)", "GBSM-02289", true);
        if (updateHelper.Connection.Identifier.DatabaseType == "PostgreSQL")
          changer.ChangePGDataTypeOnColumn("numeric(10, 0)", "GBSM-02289", true);
      }
      new SM_V_R_SECTION().UpdateParentTopic(updateHelper, "REPORTS");
    }
  }
}
