/*
 * Supplies the label SQL for label definition 1337 in the Oracle, PostgreSQL and SQLite dialects,
 * and registers it under that number when the document is updated.
 */
using System;
using System.Linq;
using BELDERIX.IM.API.DataModel;

namespace BELDERIX.IM.CH.Streetmanagement.DataModel.LabelDefs
{
  class LabelDef1337 : LabelSQLBase
  {
    protected override string GetOracleSQL()
    {
      // Returns the priority short value of the driving route line with the given FID, or 'u' when
      // SHORT_VALUE is null; the inner join returns no row at all when ID_PRIORITY matches no
      // priority entry.
      return "select nvl(TBD.SHORT_VALUE, 'u') from SM_WS_DRIVING_ROUTE_L L join SM_WS_PRIORITY_TBD TBD on L.ID_PRIORITY = TBD.ID where L.FID = $id";
    }

    protected override string GetPostgreSQL()
    {
      return "select coalesce(TBD.SHORT_VALUE, 'u') from SM_WS_DRIVING_ROUTE_L L join SM_WS_PRIORITY_TBD TBD on L.ID_PRIORITY = TBD.ID where L.FID = $id";
    }

    protected override string GetSQLiteSQL()
    {
      return "select ifnull(TBD.SHORT_VALUE, 'u') from SM_WS_DRIVING_ROUTE_L L join SM_WS_PRIORITY_TBD TBD on L.ID_PRIORITY = TBD.ID where L.FID = $id";
    }
  }

    /// <summary>
    /// Sets/updates all own labeldefs.
    /// </summary>
    internal static class UpdateLabelDefs
  {
    internal static void Update(Autodesk.Map.IM.Update.DocumentStructure updateHelper)
    {
      if (updateHelper == null) throw new ArgumentNullException("updateHelper");

	    new LabelDef1337().UpdateLabel(updateHelper, 1337);
	  }
  }
}
