using System;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data.Doc.Core;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.API;
using BELDERIX.IM.API.DataModel;
using BELDERIX.IM.CH.Streetmanagement.Properties;

namespace BELDERIX.IM.CH.Streetmanagement.DataModel
{
  /// <summary>
  /// Sets the document for the following version: 25.0.1
  /// In 25.0.1 wurden folgende Attribute in INT64 geändert, bei SHP-Export traten Fehler auf:
  /// Route: FID_CS_PA_ROUTE_L, FID_CS_PA_SIGNPOST, FID_CS_PT_ROUTE_L
  /// Streckenverlauf: ID_PA_STATE
  /// Streckenverläufe von SQL-View  SM_V_DSP_PAD_TABLE (Routenverlaeufe) bei Szenario vorhanden sind und Zeichen enthalten oder den Tabellentyp beeinflussen:
  /// Tabelle: SM_CS_PT_ROUTE_TBL Spalte: ATTR_386632 wird entfernt
  /// Tabelle: SM_RS_ROAD_SIGN_TBL Spalte: ATTR_596541 wird entfernt
  /// </summary>
  internal static class Version250001
  {
    /// <summary>
    /// Sets the document version.
    /// </summary>
    /// <param name="updateHelper">The update helper.</param>
    /// <exception cref="System.ArgumentNullException">updateHelper</exception>
    internal static void SetVersion(Autodesk.Map.IM.Update.DocumentStructure updateHelper)
    {
      // The four columns are all set to precision 10, scale 0; the last argument is passed as true
      // on every call.
      if (updateHelper == null) throw new ArgumentNullException("updateHelper");
      // Each change object is bound to one table and column, so a new instance is made per column.
      new DataModelChangeDataType(updateHelper, "SM_CS_PA_ROUTE_LINE", "FID_CS_PA_ROUTE_L", Resources.genModulName).ChangePrecisionOnColumn(10, 0, "GBSM-6091", true);
      new DataModelChangeDataType(updateHelper, "SM_CS_PA_ROUTE_SIGNPOST", "FID_CS_PA_SIGNPOST", Resources.genModulName).ChangePrecisionOnColumn(10, 0, "GBSM-6091", true);
      new DataModelChangeDataType(updateHelper, "SM_CS_PT_ROUTE_LINE", "FID_CS_PT_ROUTE_L", Resources.genModulName).ChangePrecisionOnColumn(10, 0, "GBSM-6091", true);
      new DataModelChangeDataType(updateHelper, "SM_PA_PATCH", "ID_PA_STATE", Resources.genModulName).ChangePrecisionOnColumn(10, 0, "GBSM-6091", true);
      // Column drops follow the type changes; each drop names its own table and column and is
      // independent of the others.
      new DataModelDropColumn(updateHelper, "SM_CS_PT_ROUTE_TBL", "ATTR_386632", Resources.genModulName).DropColumn("GBSM-6090", true);
      new DataModelDropColumn(updateHelper, "SM_RS_ROAD_SIGN_TBL", "ATTR_596541", Resources.genModulName).DropColumn("GBSM-6090", true);
    }
  }
}
