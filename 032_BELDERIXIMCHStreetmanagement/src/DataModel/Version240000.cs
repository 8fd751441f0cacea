using System;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Streetmanagement.DataModel
{
  /// <summary>
  /// Sets the document for the following version: 24.0.0
  /// In 24.0.0 wurden Ruleparameter umbenannt (URL_KEY_1 zu FEATURE_KEY und URL_KEY_2 zu RECORD_KEY)
  /// </summary>
  internal static class Version240000
  {
    /// <summary>
    /// Sets the document version.
    /// </summary>
    /// <param name="updateHelper">The update helper.</param>
    /// <exception cref="System.ArgumentNullException">updateHelper</exception>
    internal static void SetVersion(Autodesk.Map.IM.Update.DocumentStructure updateHelper)
    {
      // No data model change runs for this version; the renamed parameters are not touched by this
      // method.
      if (updateHelper == null) throw new ArgumentNullException("updateHelper");
    }
  }
}
