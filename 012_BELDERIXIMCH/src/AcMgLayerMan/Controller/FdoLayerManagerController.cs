/*
 * Loads layer manager definitions from .flmc files and caches them by file path.
 * LoadSettingsFromDB reads the last used path from the document settings and falls back to a file
 * dialog when that file is gone. It then passes the parsed definition to the ribbon.
 * GetDefinitionToDisplay is the only method that fills the cache, so GetSettingsToDisplay and
 * GetSettingFromComboBoxItemName find a definition only after it has been read under the same path
 * string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using BELDERIX.IM.CH.AcMgLayerMan.IO;
using BELDERIX.IM.CH.AcMgLayerMan.Model;
using BELDERIX.IM.CH.AcMgLayerMan.Properties;
using Application = System.Windows.Application;

namespace BELDERIX.IM.CH.AcMgLayerMan.Controller
{
    public  class FdoLayerManagerController
    {
        /// <summary>
        /// Creates the shared instance on the first call; later calls return that same instance, so
        /// its definition cache is shared.
        /// </summary>
        public static FdoLayerManagerController GetInstance()
        {
            if (instance == null)
            {
                instance= new FdoLayerManagerController();
            }
            return instance;
        }

        public string ShowOpenFileDialog()
        {
            var fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = false;
            fileDialog.Filter = @"FDO Layer Manager File (*.flmc)|*.flmc";


            // A file picked in the dialog is still checked for existence; a cancelled dialog and a
            // missing file both return an empty string.
            if (System.Windows.Forms.DialogResult.OK == fileDialog.ShowDialog())
            {
                string fileName = fileDialog.FileName;
                bool exists = FileExists(fileName);

                if (!exists)
                {
                    return string.Empty;
                }

                return fileName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads and parses the file, then replaces any cached definition for that path so that
        /// reading the file again picks up its changes. Any failure, including a missing file, is
        /// shown in a message box and returns null.
        /// </summary>
        public FdoLayerManagerDefinition GetDefinitionToDisplay(string fileName)
        {
            //get definitions
            
            try
            {
                var configManager = new FdoLayerManagerConfigReader();
            FdoLayerManagerDefinition definition = configManager.ReadFile(fileName);

            //complete the list if a previously not existing definition is deseriazable.
            if (definitions.ContainsKey(fileName))
            {
                definitions.Remove(fileName);
            }
            definitions.Add(fileName, definition);

            return definition;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return null;
            }
        }
        #region TOOLBOX loading settings begin
        public void LoadSettingsFromDB(AcRibbons.AcRibbon ribbon)
        {
            // The work is queued on the WPF dispatcher at Normal priority, so this method returns
            // before the settings are read or the ribbon is changed.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
            new Action(() =>
            {
                var pathToFlmcFile = FdoLayerManagerTbSettingsController.ReadLastUsedSetting();

                //If no settings are stored return
                if (string.IsNullOrEmpty(pathToFlmcFile))
                {
                    return;
                }

                //If flmcfile path does not exists open dialog and leave method
                if (!FileExists(pathToFlmcFile))
                {
                    System.Windows.Forms.MessageBox.Show(string.Format(Resources.FdoLayerManagerController_ErrFileNotFound,
                                              pathToFlmcFile, Environment.NewLine));
                    // Stores the newly picked path, or an empty string if the dialog was
                    // cancelled, and runs again. An empty path stops at the empty check above, so
                    // cancelling ends the loop.
                    FdoLayerManagerTbSettingsController.WriteSettings(ShowOpenFileDialog());
                    LoadSettingsFromDB(ribbon);
                    return;
                }

                //Load settings in to ribbon
                var flmSettings = GetDefinitionToDisplay(pathToFlmcFile);
                if (flmSettings != null)
                {                   
                    ribbon.CreateAndAddRibbonCommandItem1(flmSettings, pathToFlmcFile);
                }
            }));
        }
        #endregion

        /// <summary>
        /// Cache of parsed definitions keyed by the exact path string they were loaded from.
        /// </summary>
        private Dictionary<string, FdoLayerManagerDefinition> definitions = new Dictionary<string, FdoLayerManagerDefinition>();

        private bool FileExists(string path)
        {
            return File.Exists(path);
        }

        public IEnumerable<FdoLayerManagerSetting> GetSettingsToDisplay(string name)
        {
            // Empty or unknown names give an empty sequence rather than null, so callers can
            // iterate without a check.
            if (string.IsNullOrEmpty(name) || (!definitions.ContainsKey(name)))
            {
                return System.Linq.Enumerable.Empty<FdoLayerManagerSetting>();
            }

            FdoLayerManagerDefinition definition;
            if (definitions.TryGetValue(name, out definition))
            {
                return definition.Settings;
            }

            return System.Linq.Enumerable.Empty<FdoLayerManagerSetting>();
        }

        public FdoLayerManagerSetting GetSettingFromComboBoxItemName(string name, string definitionPath)
        {
            if (string.IsNullOrEmpty(definitionPath) || (!definitions.ContainsKey(definitionPath)))
            {
                return null;
            }

            FdoLayerManagerDefinition definition;
            if (definitions.TryGetValue(definitionPath, out definition))

            {
                // Returns the first setting whose name matches exactly; returns null when the
                // definition is not cached or has no such setting.
                return definition.Settings.FirstOrDefault(item => item.Name.Equals(name));
            }
            
            return null;
        }

        private static FdoLayerManagerController instance; 
    }
}
