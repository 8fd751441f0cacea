using System;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;

namespace BELDERIX.LM.TG.Kantonskit.DataModel
{
  /// <summary>
  /// Implementation for update of the version 3.0.1
  /// 
  /// no changes are needed for this version
  /// </summary>
  internal static class Version30001
  {
    #region Static

    /// <summary>
    /// sets the version
    /// </summary>
    /// <param name="updateHelper">the update helper</param>
    internal static void SetVersion(DocumentStructure updateHelper)
    {
      // The step changes nothing, so a null helper is the only way it can fail.
      if(updateHelper == null)
      {
        throw new ArgumentNullException("updateHelper");
      }
    }

    #endregion Static
  }
}
