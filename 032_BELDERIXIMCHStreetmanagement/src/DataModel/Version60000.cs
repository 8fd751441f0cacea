using System;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data.Doc.Core;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Streetmanagement.DataModel
{
  /// <summary>
  /// Sets the document for the following version: 6.0.0
  /// </summary>
  internal static class Version60000
  {
    /// <summary>
    /// Sets the document version.
    /// </summary>
    /// <param name="updateHelper">The update helper.</param>
    /// <exception cref="System.ArgumentNullException">updateHelper</exception>
    internal static void SetVersion(Autodesk.Map.IM.Update.DocumentStructure updateHelper)
    {
      // This version step performs no changes beyond checking the helper.
      if (updateHelper == null) throw new ArgumentNullException("updateHelper");
    }
  }
}
