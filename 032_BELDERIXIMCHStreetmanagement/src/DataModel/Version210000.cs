using System;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Streetmanagement.DataModel
{
  /// <summary>
  /// Sets the document for the following version: 21.0.0
  /// In 21.0.0 wurde der RoutePresetCommand komplett überarbeitet.
  /// </summary>
  internal static class Version210000
  {
    /// <summary>
    /// Sets the document version.
    /// </summary>
    /// <param name="updateHelper">The update helper.</param>
    /// <exception cref="System.ArgumentNullException">updateHelper</exception>
    internal static void SetVersion(Autodesk.Map.IM.Update.DocumentStructure updateHelper)
    {
      // This version has no data model step; only the null check runs so the version can be
      // stamped.
      if (updateHelper == null) throw new ArgumentNullException("updateHelper");
    }
  }
}
