using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.LM.TG.Kantonskit.DataModel
{
  /// <summary>
  /// Implementation for update of the version 1.0.8
  /// 
  /// the kit brings no job templates of its own: those of the LM CH data model stay as they are
  /// </summary>
  internal static class CreateOrUpdateJobTemplates
  {
    #region Static

    /// <summary>
    /// creates or updates the job templates of the kit
    /// </summary>
    /// <param name="updateHelper">the update helper</param>
    internal static void CreateOrUpdate(DocumentStructure updateHelper)
    {
      if (updateHelper == null)
      {
        throw new ArgumentNullException("updateHelper");
      }
    }

    #endregion Static
  }
}
