using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace BELDERIX.IM.DisplayTools.TemporaryLayer.Settings.IO
{
  /// <summary>
  /// This class is responsible for writing settings to the settings database.
  /// </summary>
  public class SettingsWriter
  {
    /// <summary>
    /// The map 3d document.
    /// </summary>
    private Document document;
    /// <summary>
    /// The user id currently logged in to map 3d.
    /// Used to write user specific settings to the database.
    /// </summary>
    private string userID;

    /// <summary>
    /// Sole constructor.
    /// </summary>
    /// <param name="doc">The active map 3d document.</param>
    public SettingsWriter(Document doc)
    {
      this.document = doc;
      userID = this.document.ApplicationObject.UserId;
    }

    #region Public methods

    /// <summary>
    /// Writes the repository path (global setting)
    /// </summary>
    /// <param name="repoPath">The path to write</param>
    public void WriteRepoPath(string repoPath)
    {
      document.Settings.Write("BELDERIX.DISPLAYTOOLS", "REPOPATH", Dependency.Global, repoPath);
    }

    /// <summary>
    /// Writes the setting whether users are allowed to edit and create their own symbols
    /// </summary>
    /// <param name="state">The state to be saved</param>
    internal void WriteAllowUserSymbols(bool state)
    {
      document.Settings.Write("BELDERIX.DISPLAYTOOLS", "ALLOW_USER_SYMBOLS", Dependency.Global, state);
    }

    /// <summary>
    /// Writes a symbol-setting to the database.
    /// </summary>
    /// <param name="name"></param>
    /// <param name="type"></param>
    /// <param name="fileName"></param>
    /// <param name="isDefault"></param>
    /// <param name="color"></param>
    internal void WriteSymbolSetting(string name, string type, string fileName, bool isDefault, Color color)
    {
      List<string> data = new List<string>();
      data.Add("Name: " + name);
      data.Add("Type: " + type);
      data.Add("FileName: " + fileName);      
      // Boolean formatting writes True or False here, not 0 or 1.
      data.Add(string.Format("{0}: {1}", "IsDefault", isDefault));
      // "X4" only sets a minimum width: opaque red gives FFFF0000, while Transparent (alpha 0)
      // gives FFFFFF, so readers must not expect a fixed length.
      data.Add("Color: " + color.ToArgb().ToString("X4"));
      document.Settings.Write("BELDERIX.DISPLAYTOOLS.SYMBOLS", name, Dependency.Global, data.ToArray());
    }

    /// <summary>
    /// Tries to remove a setting from the database.
    /// </summary>
    /// <param name="settingName"></param>
    internal void RemoveSetting(string settingName)
    {
      if (string.IsNullOrEmpty(settingName))
        return;

      if (document.Settings.Exists("BELDERIX.DISPLAYTOOLS.SYMBOLS", settingName, Dependency.Global))
      {
        // Any failure of the write or the delete is swallowed, and the caller gets no signal.
        try
        {
          // The value is emptied before deleting, so if Delete throws, the entry stays but no
          // longer holds any symbol data.
          document.Settings.Write("BELDERIX.DISPLAYTOOLS.SYMBOLS", settingName, Dependency.Global, new List<string>() { });
          document.Settings.Delete("BELDERIX.DISPLAYTOOLS.SYMBOLS", settingName, Dependency.Global);
        }
        catch (Exception)
        {
          //do nothing
          //if the setting does not exist, it doesn't need to be removed
        }
      }
    }

    /// <summary>
    /// Writes the last color that the user selected to the database.
    /// </summary>
    /// <param name="color"></param>
    internal void WriteLastUsedColor(Color color)
    {
      // Color.Empty would be stored as 0000; skipping it keeps the previously stored colour.
      if (color.IsEmpty)
        return;

      // Stored per user (as the reader reads it), unlike the global symbol settings, so each user keeps their own
      // last colour.
      document.ApplicationObject.Settings.Write("BELDERIX.DISPLAYTOOLS", "LAST_USED_COLOR", Dependency.User, color.ToArgb().ToString("X4"));
    }

    #endregion
  }
}
