using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.LM.TG.Kantonskit.DataModel
{
  /// <summary>
  /// Implementation for update of the version 2.0.1
  /// 
  /// no changes are needed for this version
  /// </summary>
  internal static class Version20001
  {
    /// <summary>
    /// sets the version
    /// </summary>
    /// <param name="updateHelper">the update helper</param>
    internal static void SetVersion(DocumentStructure updateHelper)
    {
      // The step has no data changes, so a null helper is the only way it can fail.
      if (updateHelper == null)
      {
        throw new ArgumentNullException("updateHelper");
      }
    }
  }
}
