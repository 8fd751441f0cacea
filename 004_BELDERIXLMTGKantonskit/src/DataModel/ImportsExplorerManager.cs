using System;
using System.IO;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.ExplorerManager;
using BELDERIX.LM.TG.Kantonskit.Functions;
using BELDERIX.LM.TG.Kantonskit.Properties;

namespace BELDERIX.LM.TG.Kantonskit.DataModel
{
  /// <summary>
  /// Implementation for update of the version 1.1.1
  /// 
  /// imports the explorer manager configurations (*.emc) of the kit's template folder
  /// </summary>
  internal static class ImportsExplorerManager
  {
    #region Static

    /// <summary>
    /// imports each explorer manager configuration of the template folder; its existing profiles are replaced
    /// </summary>
    /// <param name="updateHelper">the update helper</param>
    internal static void Import(DocumentStructure updateHelper)
    {
      if (updateHelper == null)
      {
        throw new ArgumentNullException("updateHelper");
      }

      DataModelRegHelper regHelper = new DataModelRegHelper();
      if (!regHelper.IsInit || !Directory.Exists(regHelper.GetExplorerManagerPath()))
      {
        return;
      }

      foreach (string file in Directory.GetFiles(regHelper.GetExplorerManagerPath(), "*.emc"))
      {
        EmcController emcController = new EmcController(updateHelper.TBConnection);
        try
        {
          emcController.ReadEmc(file);
        }
        catch (Exception)
        {
          // a file that cannot be read stays uninitialised: it is reported below and the next file follows
        }
        if (emcController.IsInit && emcController.ImportEmc(EmcEnum.ImportType.OverrideExists))
        {
          updateHelper.SendUpdateInfoMessage(UpdateMessageType.Information, string.Format(Resources.ImportsExplorerManagerInfoMessageSuccess, Path.GetFileName(file)));
        }
        else
        {
          updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, string.Format(Resources.ImportsExplorerManagerInfoMessageFailed, Path.GetFileName(file)));
        }
      }
    }

    #endregion Static
  }
}
