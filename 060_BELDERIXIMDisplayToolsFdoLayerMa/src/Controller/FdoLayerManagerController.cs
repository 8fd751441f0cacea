/*
 * Single shared controller that lets the user pick a .flmc file and reads it into a definition. It
 * caches definitions by file path and serves their settings to the ribbon combo boxes.
 * LoadSettingsFromDB starts the chain: it reads the last used path and checks the file exists,
 * reprompting if it doesn't. It then reads and caches the definition and asks the ribbon to add it
 * as a combo item. Later lookups from the ribbon use that same path as the key into the cache.
 */
using BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.IO;
using BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Model;
using BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Properties;
using BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Ribbon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Threading;

namespace BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Controller
{
	public class FdoLayerManagerController
	{
		private static FdoLayerManagerController instance;

		/// <summary>
		/// Creates the instance on first call and returns it afterwards, so every caller shares one
		/// definitions cache.
		/// </summary>
		public static FdoLayerManagerController GetInstance()
		{
			if (instance == null)
			{
				instance = new FdoLayerManagerController();
			}

			return instance;
		}

		/// <summary>
		/// Returns the chosen path, or an empty string when the dialog is cancelled or the chosen
		/// file does not exist.
		/// </summary>
		public string ShowOpenFileDialog()
		{
			OpenFileDialog fileDialog = new OpenFileDialog() { Multiselect = false, Filter = "FDO Layer Manager File (*.flmc)|*.flmc" };

			if (DialogResult.OK == fileDialog.ShowDialog())
			{
				string fileName = fileDialog.FileName;

				if (!FileExists(fileName))
				{
					return string.Empty;
				}

				return fileName;
			}

			return string.Empty;
		}

		/// <summary>
		/// Reads the file and replaces any cached entry under the same path, so rereading a file
		/// refreshes its settings. A read error is shown in a message box and yields null, and the
		/// cache keeps its previous entry.
		/// </summary>
		public FdoLayerManagerDefinition GetDefinitionToDisplay(string fileName)
		{
			try
			{
				FdoLayerManagerConfigReader reader = new FdoLayerManagerConfigReader();
				FdoLayerManagerDefinition definition = reader.ReadFile(fileName);

				if (definitions.ContainsKey(fileName))
				{
					definitions.Remove(fileName);
				}

				definitions.Add(fileName, definition);

				return definition;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return null;
			}
		}

		public void LoadSettingsFromDB(AcRibbon ribbon)
		{
			// The work is queued on the WPF dispatcher, so this method returns before the file is
			// read or the ribbon item is added.
			System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
			{
				string settingFrom = FdoLayerManagerTbSettingsController.ReadLastUsedSetting();

				if (string.IsNullOrEmpty(settingFrom))
				{
					return;
				}

				// If the stored file is gone, the user is told and asked for another file, whose
				// path (empty if cancelled) is saved, and the method runs again. The retry ends
				// only once the stored setting is empty or names an existing file.
				if (!FileExists(settingFrom))
				{
					MessageBox.Show(string.Format(
						Properties.Resources.FdoLayerManagerController_ErrFileNotFound,
						settingFrom, System.Environment.NewLine));
					FdoLayerManagerTbSettingsController.WriteSettings(ShowOpenFileDialog());
					LoadSettingsFromDB(ribbon);
					return;
				}

				FdoLayerManagerDefinition definition = GetDefinitionToDisplay(settingFrom);
				if (definition != null)
				{
					ribbon.CreateAndAddRibbonCommandItem1(definition, settingFrom);
				}
			}));
		}

		private bool FileExists(string path)
		{
			return System.IO.File.Exists(path);
		}

		/// <summary>
		/// An empty or unknown key yields an empty sequence, so callers can enumerate without a
		/// null check.
		/// </summary>
		public IEnumerable<FdoLayerManagerSetting> GetSettingsToDisplay(string name)
		{
			if (string.IsNullOrEmpty(name) || !definitions.ContainsKey(name))
			{
				return Enumerable.Empty<FdoLayerManagerSetting>();
			}

			if (definitions.TryGetValue(name, out var definition))
			{
				return definition.Settings;
			}

			return Enumerable.Empty<FdoLayerManagerSetting>();
		}

		/// <summary>
		/// Matches the setting Name exactly with ordinal, case-sensitive comparison. It returns
		/// null when the definition is not cached or no name matches.
		/// </summary>
		public FdoLayerManagerSetting GetSettingFromComboBoxItemName(string name, string definitionPath)
		{
			if (string.IsNullOrEmpty(definitionPath) || !definitions.ContainsKey(definitionPath))
			{
				return null;
			}

			if (definitions.TryGetValue(definitionPath, out var definition))
			{
				return definition.Settings.FirstOrDefault(item => item.Name.Equals(name));
			}

			return null;
		}

		#region private Fields

		/// <summary>
		/// Keyed by file path, which is also the Tag of each definition combo item, so the ribbon
		/// can look the definition up again.
		/// </summary>
		private Dictionary<string, FdoLayerManagerDefinition> definitions = new Dictionary<string, FdoLayerManagerDefinition>();

		#endregion private Fields
	}
}
