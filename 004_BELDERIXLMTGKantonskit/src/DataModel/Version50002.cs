using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.LM.TG.Kantonskit.DataModel
{
  /// <summary>
  /// Implementation for update of the version 5.0.2
  /// 
  /// no changes are needed for this version
  /// </summary>
  internal static class Version50002
  {
    #region Static

    /// <summary>
    /// sets the version
    /// </summary>
    /// <param name="updateHelper">the update helper</param>
    internal static void SetVersion(DocumentStructure updateHelper)
    {
      if (updateHelper == null)
      {
        throw new ArgumentNullException("updateHelper");
      }
    }

    #endregion Static
  }
}
