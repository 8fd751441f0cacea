using System;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Streetmanagement.DataModel
{
  /// <summary>
  /// Sets the document for the following version: 22.0.0
  /// In 22.0.0 wurde der Workflow (NC_SMSectionCreate) für die Abschnittserstellung verbessert.
  /// </summary>
  internal static class Version220000
  {
    /// <summary>
    /// Sets the document version.
    /// </summary>
    /// <param name="updateHelper">The update helper.</param>
    /// <exception cref="System.ArgumentNullException">updateHelper</exception>
    internal static void SetVersion(Autodesk.Map.IM.Update.DocumentStructure updateHelper)
    {
      // No data model step is needed for this version; the method keeps the null check so every
      // version has the same entry shape.
      if (updateHelper == null) throw new ArgumentNullException("updateHelper");
    }
  }
}
