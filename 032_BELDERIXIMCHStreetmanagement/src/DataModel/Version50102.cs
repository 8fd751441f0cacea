using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Streetmanagement.DataModel
{
  /// <summary>
  /// Sets the document for the following version: 5.1.2
  /// In 5.0.0 wurden viele Änderungen im Bereich Sachmassnahmen umgesetzt.
  /// In Version 5.1.2 wurden nicht mehr benötigte Workflows entfernt.
  /// </summary>
  internal static class Version50102
  {
    /// <summary>
    /// Sets the document version.
    /// </summary>
    /// <param name="updateHelper">The update helper.</param>
    /// <exception cref="System.ArgumentNullException">updateHelper</exception>
    internal static void SetVersion(Autodesk.Map.IM.Update.DocumentStructure updateHelper)
    {
      if (updateHelper == null) throw new ArgumentNullException("updateHelper");
      // The second argument is false for all four workflow removals, so they are handled the same
      // way.
      updateHelper.RemoveWorkflow("SMAnPrintReport", false);
      updateHelper.RemoveWorkflow("SMCOInspectionCreate", false);
      updateHelper.RemoveWorkflow("SMReconstructionCreate", false);
      updateHelper.RemoveWorkflow("SMReconstructionCreate2", false);
    }
  }
}
