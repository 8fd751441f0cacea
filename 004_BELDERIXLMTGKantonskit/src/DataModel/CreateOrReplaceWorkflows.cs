using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.LM.TG.Kantonskit.DataModel
{
  /// <summary>
  /// Implementation for update of the version 21.0.1
  /// 
  /// the kit brings no workflows of its own: those of the LM CH data model stay as they are
  /// </summary>
  internal static class CreateOrReplaceWorkflows
  {
    #region Static

    /// <summary>
    /// creates or replaces the workflows of the kit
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
