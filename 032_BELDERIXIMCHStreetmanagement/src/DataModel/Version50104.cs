using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Streetmanagement.DataModel
{
  /// <summary>
  /// Sets the document for the following version: 5.1.4
  /// In 5.0.0 wurden viele Änderungen im Bereich Sachmassnahmen umgesetzt.
  /// In Version 5.1.4 wurde eine Problem im SM_V_DSP_RECON_SEC und SM_V_DSP_RECON_SEC_A behoben.
  /// </summary>
  internal static class Version50104
  {
    /// <summary>
    /// Sets the document version.
    /// </summary>
    /// <param name="updateHelper">The update helper.</param>
    /// <exception cref="System.ArgumentNullException">updateHelper</exception>
    internal static void SetVersion(Autodesk.Map.IM.Update.DocumentStructure updateHelper)
    {
      // The view changes for this version are not made here; only the helper is checked.
      if (updateHelper == null) throw new ArgumentNullException("updateHelper");
    }
  }
}
