using System;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Streetmanagement.DataModel
{
  /// <summary>
  /// Sets the document for the following version: 23.0.0
  /// In 23.0.0 wurden die AllowNull := 1 Attribute entfernt
  /// </summary>
  internal static class Version230000
  {
    /// <summary>
    /// Sets the document version.
    /// </summary>
    /// <param name="updateHelper">The update helper.</param>
    /// <exception cref="System.ArgumentNullException">updateHelper</exception>
    internal static void SetVersion(Autodesk.Map.IM.Update.DocumentStructure updateHelper)
    {
      // Nothing is changed here beyond validating the helper.
      if (updateHelper == null) throw new ArgumentNullException("updateHelper");
    }
  }
}
