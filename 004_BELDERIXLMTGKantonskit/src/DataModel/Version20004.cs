using System;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Update;

namespace BELDERIX.LM.TG.Kantonskit.DataModel
{
  /// <summary>
  /// Implementation for update of the version 2.0.4
  /// 
  /// changed:
  /// - the user selects the position of the label definition 1316
  /// </summary>
  internal static class Version20004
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

      // Runs an update by fixed id, so rerunning it leaves the row unchanged, and a database
      // without label definition 1316 updates no rows and raises no error.
      new Command("update tb_label_def set user_selects_position = 1 where id = 1316", updateHelper.TBConnection)
                                                    .ExecuteNonQuery();
    }

    #endregion Static
  }
}
