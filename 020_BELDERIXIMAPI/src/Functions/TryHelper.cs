using System;
using System.Windows.Forms;
using BELDERIX.IM.API.Properties;
using Autodesk.Map.IM.Exception.DbException;

namespace BELDERIX.IM.API.Functions
{
#nullable enable
  /// <summary>
  /// Wraps feature saving so save failures turn into a message box and a false result instead of an
  /// exception.
  /// </summary>
  public static class TryHelper
  {
    #region TryHelper Class
    /// <summary> Delegate for showing message box. </summary>
    public delegate void ShowMessageBoxDelegate(string prompt, string title, MessageBoxIcon icon);

    /// <summary>
    ///  try save plugin specific method <see cref="System.Action"/>, with catching Feature.SaveChanges() relevate exceptions, and logging as field error
    /// </summary>
    /// <param name="showMessageBoxAction"><see cref="ShowMessageBoxDelegate"/> used to display errors, must not be null</param> 
    /// <param name="toSaveFeatureAction"><see cref="System.Action"/>, where the feature saving should be implemented. Checkout is done automatically.</param> 
    /// <param name="moduleName">The moduleName of the plugin, to display by error message box.</param>
    /// <exception cref="ArgumentNullException"><see cref="ArgumentNullException"/> if <paramref name="showMessageBoxAction"/> is null.</exception>
    public static bool TrySaveFeature(ShowMessageBoxDelegate showMessageBoxAction, Action toSaveFeatureAction, string moduleName)
    {
      // The delegate is the only way failures are reported, so a missing one is rejected up front.
      if (showMessageBoxAction == null)
      {
        throw new ArgumentNullException(nameof(showMessageBoxAction));
      }

      moduleName = moduleName ?? "moduleName missing";

      // Nothing to save counts as success.
      if (toSaveFeatureAction == null)
      {
        return true;
      }

      try
      {
        toSaveFeatureAction.Invoke();
        return true;
      }
      catch (RootJobIsReadOnlyException rootJobEx)
      {
        showMessageBoxAction.Invoke(rootJobEx.Message, moduleName, MessageBoxIcon.Error);
      }
      catch (JobIsReadOnlyException jobEx)
      {
        showMessageBoxAction.Invoke(jobEx.Message, moduleName, MessageBoxIcon.Error);
      }
      catch
      {
        showMessageBoxAction.Invoke(Resources.norlavan00003msg, moduleName, MessageBoxIcon.Error);
      }
      return false;
    }
    #endregion
  }
}
