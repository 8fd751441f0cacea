/*
 * Rebuilds the street topology during document update. When a utility named SM_STREET exists, it
 * is deleted together with its topology and the SM_STREET_CONN feature class, then created again
 * from the street line and crossroad point classes. Afterwards the SM_STREET topology caption is
 * replaced unless it already reads Strasse-Topologie.
 */
using System;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.Streetmanagement.Properties;

namespace BELDERIX.IM.CH.Streetmanagement.DataModel
{
	/// <summary>
	/// Sets the document for the following version 4.0.1
  /// In 4.0.1 wurde das Topio Modell für Strasse geändert
	/// </summary>
 internal static class Version40001
	{
		/// <summary>
		/// Sets the document version.
		/// </summary>
		/// <param name="updateHelper">The update helper.</param>
		/// <exception cref="System.ArgumentNullException">updateHelper</exception>
		internal static void SetVersion(Autodesk.Map.IM.Update.DocumentStructure updateHelper)
		{
      if (updateHelper == null) throw new ArgumentNullException("updateHelper");
		
      try
      {
        if (updateHelper.TBConnection.Utilities["SM_STREET"] != null)
        {
          updateHelper.TBConnection.Utilities.Delete(updateHelper.TBConnection.Utilities["SM_STREET"]);
          updateHelper.DropTopology("SM_STREET");
          updateHelper.DropFeatureClass("SM_STREET_CONN");
          updateHelper.CreateUtility("STRASSSE", "SM_ST_STREET_L", new string[] { "SM_ST_STREET" }, "SM_ST_CROSSROAD_P", new string[] { "SM_ST_CROSSROAD" }, 0.05, "SM_STREET", true);
        }
        var topology = updateHelper.TBConnection.Topologies["SM_STREET"];
        if ((topology != null) && (!topology.Caption.Equals("Strasse-Topologie")))
        {
          topology.Caption = Resources.Version40001_SetVersion_Caption;
          updateHelper.TBConnection.Topologies.Update(topology);
        }
      }
      catch (Exception)
      {
        // Any exception skips the remaining steps and becomes an info message, so the update goes
        // on; steps already done, such as a deleted utility, stay done.
        updateHelper.SendUpdateInfoMessage(Resources.Version40001_SetVersion_Message);
      }
		}
	}
}
