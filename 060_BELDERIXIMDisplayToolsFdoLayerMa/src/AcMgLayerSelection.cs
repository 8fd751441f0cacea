/*
 * Saves the selectable and visible flags of the current map's layers to XML files and later
 * restores them. The constructor fixes the file extensions and the default file name, then reads
 * the repository folder from the active application's settings. Below that folder, a hidden
 * DM_Settings subfolder holds a default snapshot. Save methods copy each layer's name, feature
 * class, group and flags into an MgLayerSettings object and serialize it, using a schema read from
 * the assembly's embedded resources. Each Set method first makes sure the default snapshot exists,
 * then reads a file back and pushes the stored flags onto layers matched by name, under a document
 * lock.
 */
using Autodesk.Gis.Map.Platform;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Serialization;
using OSGeo.MapGuide;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MapViewer = Autodesk.Gis.Map.Platform.AcMapMap;
using Autodesk.Map.IM.Settings;

namespace BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn
{
  /// <summary>
  /// Keeps no map state between calls: every save or apply reads the current map again, and only
  /// the repository path, the settings path and the naming strings persist.
  /// </summary>
  public class AcMgLayerSelection
  {
    #region Fields

    /// <summary>
    /// Used as the dialog's default extension and to build the fallback layer manager file name
    /// "MgLayerMan.layman".
    /// </summary>
    private string m_LayerManExtension;

    private string m_LayerSelectionExtension;

    /// <summary>
    /// Built in the constructor as "AcMgLayerDefault.laysel"; this is the file that holds the
    /// default snapshot.
    /// </summary>
    private string m_LayerSelectionDefault;

    /// <summary>
    /// Appended directly to m_AcMgLayerManPath, so "C:\Repo" becomes "C:\Repo\DM_Settings".
    /// </summary>
    private string m_DM_SettingsPath;
    /// <summary>
    /// Stays unassigned when there is no connection, and keeps its previous value when reading the
    /// settings throws, because read_TBSettings returns or swallows the error before the
    /// assignment.
    /// </summary>
    private string m_AcMgLayerManPath;
    private string m_SettingsFilePath;
    private string m_Settings_Man_FilePath;
    public string AcMgLayerManPath
    {
      get
      {
        return m_AcMgLayerManPath;
      }
      set { m_AcMgLayerManPath = value; }
    }
    public string SettingsFilePath
    {
      get { return m_SettingsFilePath; }
      set { m_SettingsFilePath = value; }
    }
    /// <summary>
    /// Only its directory is used, as the starting folder of the settings dialogs; it must be
    /// non-null before AskSettingsFileForRead or AskSettingsFileForWrite, because constructing a
    /// FileInfo from null throws.
    /// </summary>
    public string Settings_Man_FilePath
    {
      get { return m_Settings_Man_FilePath; }
      set { m_Settings_Man_FilePath = value; }
    }
    #endregion

    public AcMgLayerSelection()
    {
      this.m_LayerManExtension = ".layman";
      this.m_LayerSelectionExtension = ".laysel";
      this.m_LayerSelectionDefault = "AcMgLayerDefault" + this.m_LayerSelectionExtension;
      this.m_DM_SettingsPath = "\\DM_Settings";
      // The repository path is resolved once here; askLayerManFile tries again if it is still
      // null.
      read_TBSettings();
    }

    /// <summary>
    /// Looks up REPOSITORYPATH at drawing level first, then at session level, then falls back to
    /// the application root directory. The fixed "C:\AcMgLayerMan" is used only when the Settings
    /// object itself is null.
    /// </summary>
    public void read_TBSettings()
    {
      Autodesk.Map.IM.Forms.Application application = Autodesk.Map.IM.Forms.Application.Active;
      try
      {
        if (application.Connection == null)
        {
          return;
        }
        application.Refresh();
        if (application.Settings == null)
        {
          this.m_AcMgLayerManPath = "C:\\AcMgLayerMan";
        }
        else
        {
          string path = string.Empty;
          if (application.Settings.Exists("DISPLAYMODEL", "REPOSITORYPATH", Dependency.Drawing))
          {
            path = application.Settings.ReadString("DISPLAYMODEL", "REPOSITORYPATH", Dependency.Drawing);
          }
          else if (application.Settings.Exists("DISPLAYMODEL", "REPOSITORYPATH", Dependency.Session))
          {
            path = application.Settings.ReadString("DISPLAYMODEL", "REPOSITORYPATH", Dependency.Session);
          }
          else
          {
            path = application.RootDirectory;
          }
          this.m_AcMgLayerManPath = path;
        }
      }
      catch { }
    }


    /// <summary>
    /// Deleting the snapshot means the next SaveDMSettingsIfNotExists or Set call captures a fresh
    /// baseline from the current map.
    /// </summary>
    public void RemoveDMSettingsFile()
    {
      string target = this.m_AcMgLayerManPath + m_DM_SettingsPath;
      string fullName = this.m_LayerSelectionDefault;
      FileInfo fileInfo = new FileInfo(target + "\\" + fullName);
      if (fileInfo.Exists)
      {
        fileInfo.Delete();
      }
    }

    public void SaveDMSettingsIfNotExists()
    {
      string directory = this.m_AcMgLayerManPath + m_DM_SettingsPath;
      string fileName = this.m_LayerSelectionDefault;
      this.SaveDMSettingsIfNotExists(directory, fileName);
    }

    /// <summary>
    /// Only checks whether the file exists, so an existing snapshot stays the baseline until
    /// RemoveDMSettingsFile deletes it. SaveDMSettings always writes to the default location, which
    /// matches the dir and fileName that every caller passes here.
    /// </summary>
    private void SaveDMSettingsIfNotExists(string dir, string fileName)
    {
      string fullName = dir + "\\" + fileName;
      FileInfo fileInfo = new FileInfo(fullName);
      if (fileInfo.Exists)
      {
        return;
      }
      this.SaveDMSettings();
    }

    /// <summary>
    /// The snapshot reflects the map at call time and overwrites any existing default file without
    /// asking.
    /// </summary>
    public void SaveDMSettings()
    {
      MgLayerSettings aMgLayerSettings = this.getDMSettings();
      string aDir = this.m_AcMgLayerManPath + m_DM_SettingsPath;
      if (!Directory.Exists(aDir))
      {
        DirectoryInfo directoryInfo = Directory.CreateDirectory(aDir);
        // The Hidden attribute is set only when the folder is created here; a folder that already
        // exists keeps its attributes.
        directoryInfo.Attributes |= FileAttributes.Hidden;
        directoryInfo.Refresh();
      }
      string path = this.m_LayerSelectionDefault;
      this.writeSettings(aDir, path, ref aMgLayerSettings);
    }

    /// <summary>
    /// Only chooses a path and confirms overwriting; nothing is written. Returns null when the
    /// dialog is cancelled or overwriting is declined.
    /// </summary>
    public string SaveAsMan()
    {
      string path = this.AskLayerManFile(false);
      if (path != null)
      {
        FileInfo fileInfo = new FileInfo(path);
        if (fileInfo.Exists && System.Windows.Forms.MessageBox.Show(Properties.Resources.Overwrite + ": \n" + fileInfo.FullName, "", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != DialogResult.Yes)
        {
          path = null;
        }
      }
      return path;
    }

    /// <summary>
    /// Returns the chosen path whenever a file was picked, even if the user declined to overwrite
    /// and nothing was written.
    /// </summary>
    public string NewMan()
    {
      string path = this.AskLayerManFile(false);
      if (path != null)
      {
        bool mayWrite = true;
        FileInfo fileInfo = new FileInfo(path);
        if (fileInfo.Exists && System.Windows.Forms.MessageBox.Show(Properties.Resources.Overwrite + ": \n" + fileInfo.FullName, "", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != DialogResult.Yes)
          mayWrite = false;
        if (mayWrite)
        {
          MgLayerMan aMgLayerMan = this.CreateLayerManSettings();
          // Strips the extension from the name: for "roads.layman", Extension is ".layman",
          // IndexOf gives 5 and Remove(5) leaves "roads". With no extension, Extension is "",
          // IndexOf returns 0 and Name becomes empty.
          aMgLayerMan.Name = fileInfo.Name.Remove(fileInfo.Name.IndexOf(fileInfo.Extension));
          aMgLayerMan.Description = fileInfo.Name;
          this.WriteLayerManSettings(fileInfo.DirectoryName, fileInfo.Name, ref aMgLayerMan);
        }
      }
      return path;
    }

    /// <summary>
    /// Passing overwrite as true skips the confirmation prompt; a null path does nothing.
    /// </summary>
    public void Save(string filePath, bool overwrite)
    {
      if (filePath == null)
        return;
      bool mayWrite = true;
      FileInfo fileInfo = new FileInfo(filePath);
      if (!overwrite && fileInfo.Exists && System.Windows.Forms.MessageBox.Show(Properties.Resources.Overwrite + ": \n" + fileInfo.FullName, "", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != DialogResult.Yes)
        mayWrite = false;
      if (!mayWrite)
        return;
      // Captures the live map, not the default file, so the saved flags are whatever the layers
      // show right now.
      MgLayerSettings aMgLayerSettings = this.getDMSettings();
      aMgLayerSettings.Name = fileInfo.Name;
      aMgLayerSettings.Description = fileInfo.FullName;
      this.writeSettings(fileInfo.DirectoryName, fileInfo.Name, ref aMgLayerSettings);
    }

    /// <summary>
    /// Writes a settings object with no MapLayer array, so applying that file later returns early
    /// in apply and changes no layer.
    /// </summary>
    public string New()
    {
      string aFilePath = this.AskSettingsFileForWrite();
      if (aFilePath != null)
      {
        bool mayWrite = true;
        FileInfo fileInfo = new FileInfo(aFilePath);
        if (fileInfo.Exists && System.Windows.Forms.MessageBox.Show(Properties.Resources.Overwrite + ": \n" + fileInfo.FullName, "", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != DialogResult.Yes)
          mayWrite = false;
        if (mayWrite)
        {
          MgLayerSettings aMgLayerSettings = this.createSettings();
          aMgLayerSettings.Name = fileInfo.Name;
          aMgLayerSettings.Description = fileInfo.FullName;
          this.writeSettings(fileInfo.DirectoryName, fileInfo.Name, ref aMgLayerSettings);
        }
      }
      return aFilePath;
    }

    /// <summary>
    /// Restores the baseline: both flags, unrestricted, so layers that are absent from the snapshot
    /// keep their current state.
    /// </summary>
    public void SetDMSettings()
    {
      string directory = this.m_AcMgLayerManPath + this.m_DM_SettingsPath;
      string fileName = this.m_LayerSelectionDefault;
      this.SaveDMSettingsIfNotExists(directory, fileName);
      MgLayerSettings aMgLayerSettings = this.ReadSettings(directory, fileName);
      bool selectable = true;
      bool visible = true;
      this.apply(ref aMgLayerSettings, selectable, visible);
    }

    /// <summary>
    /// When restricted is true, every map layer is first turned off and made unselectable, so
    /// layers not listed in the file end up off. When it is false, unlisted layers are left as they
    /// are.
    /// </summary>
    public void SetSettings(string filePath, bool restricted)
    {
      if (filePath == null)
        return;
      this.SaveDMSettingsIfNotExists();
      FileInfo fileInfo = new FileInfo(filePath);
      MgLayerSettings aMgLayerSettings = this.ReadSettings(fileInfo.DirectoryName, fileInfo.Name);
      bool selectable = true;
      bool visible = true;
      if (restricted)
      {
        this.applyRestricted(ref aMgLayerSettings, selectable, visible);
      }
      else
      {
        this.apply(ref aMgLayerSettings, selectable, visible);
      }
    }

    /// <summary>
    /// Changes only the selectable flags; visibility is left untouched in both modes.
    /// </summary>
    public void SetSelectable(string filePath, bool restricted)
    {
      if (filePath == null)
        return;
      this.SaveDMSettingsIfNotExists();
      FileInfo fileInfo = new FileInfo(filePath);
      MgLayerSettings aMgLayerSettings = this.ReadSettings(fileInfo.DirectoryName, fileInfo.Name);
      if (restricted)
      {
        this.applyRestricted(ref aMgLayerSettings, true, false);
      }
      else
      {
        this.apply(ref aMgLayerSettings, true, false);
      }
    }

    /// <summary>
    /// Mirror of SetSelectable: only visibility is applied, and in restricted mode only visibility
    /// is first switched off on all layers.
    /// </summary>
    public void SetVisible(string filePath, bool restricted)
    {
      if (filePath == null)
        return;
      this.SaveDMSettingsIfNotExists();
      FileInfo fileInfo = new FileInfo(filePath);
      MgLayerSettings aMgLayerSettings = this.ReadSettings(fileInfo.DirectoryName, fileInfo.Name);
      if (restricted)
      {
        this.applyRestricted(ref aMgLayerSettings, false, true);
      }
      else
      {
        this.apply(ref aMgLayerSettings, false, true);
      }
    }

    /// <summary>
    /// A null initial directory makes askLayerManFile start in the repository folder.
    /// </summary>
    public string AskLayerManFile(bool CheckIfExists)
    {
      string initialDirectory = null;
      return this.askLayerManFile(initialDirectory, CheckIfExists);
    }

    public string AskSettingsFileForRead()
    {
      string readDialogStartPath = null;
      FileInfo fi = new FileInfo(Settings_Man_FilePath);
      readDialogStartPath = fi.DirectoryName;
      bool checkFileExists = true;

      return this.askLayerSettingsFile(readDialogStartPath, checkFileExists);
    }

    public string AskSettingsFileForWrite()
    {
      string writeDialogStartPath = null;
      FileInfo fi = new FileInfo(Settings_Man_FilePath);
      writeDialogStartPath = fi.DirectoryName;
      bool checkFileExists = false;
      return this.askLayerSettingsFile(writeDialogStartPath, checkFileExists);
    }

    /// <summary>
    /// Read and write both use an OpenFileDialog. For writing, CheckFileExists is false so the user
    /// can type a new name; an empty start folder falls back to the repository path.
    /// </summary>
    private string askLayerSettingsFile(string dir, bool CheckFileExists)
    {
      string result = null;
      if (string.IsNullOrEmpty(dir))
      {
        dir = this.m_AcMgLayerManPath;
      }
      OpenFileDialog openFileDialog = new OpenFileDialog();
      openFileDialog.InitialDirectory = dir;
      openFileDialog.Filter = "MgLayerSettings files (*.laysel)|*.laysel|XML files (*.xml)|*.xml|All files (*.*)|*.*";
      openFileDialog.RestoreDirectory = true;
      if (CheckFileExists)
      {
        openFileDialog.CheckFileExists = true;
        openFileDialog.CheckPathExists = true;
        // In read mode, a name typed without an extension gets the .laysel extension added.
        openFileDialog.DefaultExt = this.m_LayerSelectionExtension;
        openFileDialog.AddExtension = true;
      }
      else
      {
        openFileDialog.CheckFileExists = false;
      }
      DialogResult dialogResult = openFileDialog.ShowDialog();
      if (dialogResult == DialogResult.OK)
      {
        result = openFileDialog.FileName;
      }
      return result;
    }

    private string askLayerManFile(string dir, bool CheckFileExists)
    {
      string result = null;
      if (string.IsNullOrEmpty(dir))
      {
        // Covers the case where the constructor ran before a connection existed.
        if (m_AcMgLayerManPath == null)
          read_TBSettings();
        dir = this.m_AcMgLayerManPath;
      }
      OpenFileDialog openFileDialog = new OpenFileDialog();

      openFileDialog.InitialDirectory = dir;
      openFileDialog.Filter = "AcMgLayerManager files (*.layman)|*.layman|XML files (*.xml)|*.xml|All files (*.*)|*.*";
      // This assignment replaces the literal filter above, so the dialog shows the resource text.
      openFileDialog.Filter = Properties.Resources.Filter_AcMgLayerManager_Files;
      openFileDialog.RestoreDirectory = true;
      if (CheckFileExists)
      {
        openFileDialog.CheckFileExists = true;
        openFileDialog.CheckPathExists = true;
        openFileDialog.DefaultExt = this.m_LayerManExtension;
        openFileDialog.AddExtension = true;
      }
      else
      {
        openFileDialog.CheckFileExists = false;
      }
      DialogResult dialogResult = openFileDialog.ShowDialog();
      if (dialogResult == DialogResult.OK)
      {
        result = openFileDialog.FileName;
      }
      return result;
    }

    /// <summary>
    /// Builds the snapshot: the array is sized from layers.Count and filled in enumeration order.
    /// Group stays null for layers without a group.
    /// </summary>
    private MgLayerSettings getDMSettings()
    {
      MgLayerCollection layers = MapViewer.GetCurrentMap().GetLayers();
      MgLayerSettings mgLayerSettings = new MgLayerSettings();
      mgLayerSettings.Name = "MgLayerSettings";
      mgLayerSettings.Description = "Description";
      MgLayerSettingsMapLayer[] mapLayers = new MgLayerSettingsMapLayer[layers.Count];
      int layerIndex = 0;
      foreach (MgLayerBase layer in layers)
      {
        MgLayerSettingsMapLayer colBase = new MgLayerSettingsMapLayer();
        colBase.Name = layer.GetName();
        colBase.SchemaName = layer.FeatureClassName;
        colBase.Selectable = layer.GetSelectable();
        // The Specified flags are set because XmlSerializer omits Selectable and Visible when
        // their matching Specified property is false; without them a false flag would not be
        // written.
        colBase.SelectableSpecified = true;
        colBase.Visible = layer.Visible;
        colBase.VisibleSpecified = true;
        if (layer.Group != null)
        {
          colBase.Group = layer.Group.Name;
        }
        mapLayers[layerIndex++] = colBase;
      }
      mgLayerSettings.MapLayer = mapLayers;
      return mgLayerSettings;
    }

    private MgLayerSettings createSettings()
    {
      return new MgLayerSettings
      {
        Name = "MyLayerSettings",
        Description = "Description"
      };
    }

    /// <summary>
    /// An empty dir falls back to the repository root and an empty name falls back to
    /// "MgLayerSettings.laysel". The schema stream is opened for each call and closed after
    /// serializing.
    /// </summary>
    private void writeSettings(string dir, string fileName, ref MgLayerSettings aMgLayerSettings)
    {
      if (string.IsNullOrEmpty(dir))
      {
        dir = this.m_AcMgLayerManPath;
      }
      if (string.IsNullOrEmpty(fileName))
      {
        fileName = "MgLayerSettings" + this.m_LayerSelectionExtension;
      }
      string fullName = dir + "\\" + fileName;
      FileInfo fileInfo = new FileInfo(fullName);
      Stream schemaStream = this.getSchemaStream("MgLayerSettings.xsd");
      StreamReader schemaReader = new StreamReader(schemaStream);
      Serializer<MgLayerSettings> serializer = new Serializer<MgLayerSettings>(schemaReader);
      serializer.Serialize(fileInfo.FullName, aMgLayerSettings);
      schemaStream.Close();
      schemaReader.Close();
    }

    /// <summary>
    /// Uses the same fallbacks as writeSettings. Throws ApplicationException when the file is
    /// missing or when deserialization returns null, closing both schema streams before throwing in
    /// the second case.
    /// </summary>
    private MgLayerSettings ReadSettings(string dir, string fileName)
    {
      if (string.IsNullOrEmpty(dir))
      {
        dir = this.m_AcMgLayerManPath;
      }
      if (string.IsNullOrEmpty(fileName))
      {
        fileName = "MgLayerSettings" + this.m_LayerSelectionExtension;
      }
      string fullName = dir + "\\" + fileName;
      FileInfo fileInfo = new FileInfo(fullName);
      if (!fileInfo.Exists)
      {
        throw new System.ApplicationException(string.Format("{0}: \n{1}", Properties.Resources.File_not_found, fileInfo.FullName));
      }
      Stream schemaStream = this.getSchemaStream("MgLayerSettings.xsd");
      StreamReader schemaReader = new StreamReader(schemaStream);
      Serializer<MgLayerSettings> serializer = new Serializer<MgLayerSettings>(schemaReader);
      MgLayerSettings layerSettings = serializer.Deserialize(fileInfo.FullName);
      if (layerSettings == null)
      {
        schemaStream.Close();
        schemaReader.Close();
        throw new System.ApplicationException(string.Format("{0}: \n{1}", Properties.Resources.Wrong_deserialization_from_file, fileInfo.FullName));
      }
      schemaStream.Close();
      schemaReader.Close();
      return layerSettings;
    }
    /// <summary>
    /// Same pattern as writeSettings, but with the MgLayerMan schema and the fallback name
    /// "MgLayerMan.layman".
    /// </summary>
    public void WriteLayerManSettings(string dir, string fileName, ref MgLayerMan aMgLayerMan)
    {
      if (string.IsNullOrEmpty(dir))
      {
        dir = this.m_AcMgLayerManPath;
      }
      if (string.IsNullOrEmpty(fileName))
      {
        fileName = "MgLayerMan" + this.m_LayerManExtension;
      }
      string fullName = dir + "\\" + fileName;
      FileInfo fileInfo = new FileInfo(fullName);
      Stream schemaStream = this.getSchemaStream("MgLayerMan.xsd");
      StreamReader schemaReader = new StreamReader(schemaStream);
      Serializer<MgLayerMan> serializer = new Serializer<MgLayerMan>(schemaReader);
      serializer.Serialize(fileInfo.FullName, aMgLayerMan);
      schemaStream.Close();
      schemaReader.Close();
    }

    private MgLayerMan CreateLayerManSettings()
    {
      return new MgLayerMan
      {
        Name = "My LayerManager",
        Description = "Description"
      };
    }

    /// <summary>
    /// Throws ApplicationException for a missing file or a null deserialization result, in the same
    /// way as ReadSettings.
    /// </summary>
    public MgLayerMan readLayerManSettings(string dir, string fileName)
    {
      if (string.IsNullOrEmpty(dir))
      {
        dir = this.m_AcMgLayerManPath;
      }
      if (string.IsNullOrEmpty(fileName))
      {
        fileName = "MgLayerMan" + this.m_LayerManExtension;
      }
      string fullName = dir + "\\" + fileName;
      FileInfo fileInfo = new FileInfo(fullName);
      if (!fileInfo.Exists)
      {
        throw new System.ApplicationException(string.Format("{0}: \n{1}", Properties.Resources.File_not_found, fileInfo.FullName));
      }
      Stream schemaStream = this.getSchemaStream("MgLayerMan.xsd");
      StreamReader schemaReader = new StreamReader(schemaStream);
      Serializer<MgLayerMan> serializer = new Serializer<MgLayerMan>(schemaReader);
      MgLayerMan layerMan = serializer.Deserialize(fileInfo.FullName);
      if (layerMan == null)
      {
        schemaStream.Close();
        schemaReader.Close();
        throw new System.ApplicationException(string.Format("{0}: \n{1}", Properties.Resources.Wrong_deserialization_from_file, fileInfo.FullName));
      }
      schemaStream.Close();
      schemaReader.Close();
      return layerMan;
    }


    /// <summary>
    /// For each stored layer it searches the current map for the first layer with the same name.
    /// Stored layers that are not in the map are ignored. bSelectable and bVisible choose which
    /// flags are copied, and the finally block releases the lock even after the early return for a
    /// null MapLayer.
    /// </summary>
    private void apply(ref MgLayerSettings aMgLayerSettings, bool bSelectable, bool bVisible)
    {
      Autodesk.AutoCAD.ApplicationServices.DocumentLock documentLock = AcHelper.Doc().LockDocument();
      try
      {
        if (aMgLayerSettings.MapLayer == null)
          return;
        MgLayerCollection currentMapLayers = MapViewer.GetCurrentMap().GetLayers();
        foreach (MgLayerSettingsMapLayer settingsMapLayer in aMgLayerSettings.MapLayer)
        {
          string vName = settingsMapLayer.Name;
          foreach (MgLayerBase lb in currentMapLayers)
          {
            if (vName == lb.GetName())
            {
              if (bSelectable)
              {
                lb.SetSelectable(settingsMapLayer.Selectable);
              }
              if (bVisible)
              {
                // Read before SetVisible so that a hidden-to-visible change can be detected below.
                bool wasVisible = lb.IsVisible();
                lb.SetVisible(settingsMapLayer.Visible);
                bool needsrefresh = false;
                // The layer is refreshed when it reports NeedsRefresh. Otherwise the check runs
                // only for a hidden-to-visible change: a query with an empty filter returning at
                // least one feature cancels the refresh, while no features or a MapGuide exception
                // keep it. Example: layer hidden, file says visible, NeedsRefresh false, query
                // returns a row, so ForceRefresh is not called.
                if (lb.NeedsRefresh())
                {
                  needsrefresh = true;
                }
                else 
                {
                  if (settingsMapLayer.Visible && !wasVisible) needsrefresh = true;
                  if (needsrefresh)
                  {
                    MgFeatureQueryOptions query = new MgFeatureQueryOptions();
                    query.SetFilter("");
                    MgFeatureReader reader = lb.SelectFeatures(query);
                    try
                    {
                      if (reader.ReadNext())
                        needsrefresh = false;
                      reader.Close();
                    }
                    catch (MgApplicationException ex)
                    {
                      var ddd = ex.GetType();
                      needsrefresh = true;
                    }
                    catch (MgException ex)
                    {
                      var ddd = ex.GetType();
                      needsrefresh = true;
                    }
                    catch (Exception ex)
                    {
                      // Exceptions that are not MapGuide exceptions leave apply here.
                      throw ex;
                    }
                  }
                }
                if (needsrefresh) lb.ForceRefresh();
              }
              // Only the first layer with a matching name is updated.
              break;
            }
          }
        }
      }
      finally
      {
        documentLock.Dispose();
      }
    }

    /// <summary>
    /// Switches off the flagged property on every map layer, then calls apply so that only the
    /// layers in the file are switched back on. Example: restricted SetVisible with a file listing
    /// only "Roads" as visible hides every layer, then shows Roads.
    /// </summary>
    private void applyRestricted(ref MgLayerSettings aMgLayerSettings, bool bSelectable, bool bVisible)
    {
      Autodesk.AutoCAD.ApplicationServices.DocumentLock documentLock = AcHelper.Doc().LockDocument();
      try
      {
        if (aMgLayerSettings.MapLayer == null)
          return;
        MgLayerCollection currentMapLayers = MapViewer.GetCurrentMap().GetLayers();
        foreach (MgLayerBase mgLayerBase in currentMapLayers)
        {
          try
          {
            if (bSelectable && mgLayerBase.Selectable)
            {
              mgLayerBase.Selectable = false;
            }
            if (bVisible && mgLayerBase.Visible)
            {
              mgLayerBase.Visible = false;
            }
          }
          catch (System.Exception ex)
          {
            string message = ex.Message;
            // A failure on one layer is written to the command line and the loop goes on, so one
            // bad layer does not stop the others from being reset.
            AcHelper.ErrorToCmdLine(ex, string.Format("MgLayer: {0}", mgLayerBase.Name));
          }
        }
        // apply takes its own document lock while this one is still held, and returns at once if
        // MapLayer is null.
        this.apply(ref aMgLayerSettings, bSelectable, bVisible);
      }
      finally
      {
        documentLock.Dispose();
      }
    }
    /// <summary>
    /// Picks the first embedded resource whose name contains xsd_name, so a namespace-prefixed
    /// resource name still matches. Throws ApplicationException when no resource matches or no
    /// stream is returned; the caller closes the stream.
    /// </summary>
    private Stream getSchemaStream(string xsd_name)
    {
      string schemaName = null;

      string[] resNames = Assembly.GetExecutingAssembly().GetManifestResourceNames();
      foreach (string res in resNames)
      {
        if (res.Contains(xsd_name))
        {
          schemaName = res;
          break;
        }
      }
      if (schemaName == null)
        throw new System.ApplicationException(string.Format("{0}: {1}", Properties.Resources.schema_not_found, schemaName));

      Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(schemaName);

      if (stream == null)
        throw new System.ApplicationException(string.Format("{0}: {1}", Properties.Resources.schema_not_found, schemaName));
      return stream;
    }


  }
}
