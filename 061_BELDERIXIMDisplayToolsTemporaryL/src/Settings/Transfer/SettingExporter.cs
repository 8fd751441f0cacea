/*
 * Writes the loaded configuration to a .dts XML file chosen by the user, in the layout
 * SettingImporter reads back. The root holds the transfer version, the repository path, the
 * user-symbol flag and a Settings element. Settings has one Setting child per entry of
 * Configuration.GetSettings, so ReadConfig must have run for the file to contain symbols.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace BELDERIX.IM.DisplayTools.TemporaryLayer.Settings.Transfer
{
	internal class SettingExporter
	{
		internal void ExportSettings(Configuration configuration)
		{
			try
			{
				string path = GetExportPath();

				// An empty path means the dialog was cancelled.
				if (string.IsNullOrEmpty(path))
				{
					return;
				}

				XDocument xmlDocument = new XDocument();

				XElement root = new XElement(StaticVariables.RootNode);
				xmlDocument.Add(root);

				// Stamped with TransferVersion, so SettingImporter can refuse files from a newer
				// version.
				var versionNode = new XElement("Version") { Value = StaticVariables.TransferVersion.ToString() };
				var repoPathNode = new XElement("REPOPATH") { Value = configuration.RepoPath };
				var allowUserNode = new XElement("ALLOW_USER_SYMBOLS") { Value = configuration.AllowUserSymbols.ToString() };

				root.Add(versionNode);
				root.Add(repoPathNode);
				root.Add(allowUserNode);

				XElement settingsNode = new XElement(StaticVariables.EXPORT_SETTINGS);

				root.Add(settingsNode);

				foreach (var setting in configuration.GetSettings())
				{
					var settingNode = new XElement(StaticVariables.EXPORT_SETTING);
					var settingNameNode = new XElement("Name") { Value = setting.Name };
					var settingTypeNode = new XElement("Type") { Value = setting.Type.ToString() };
					var settingFileNameNode = new XElement("FileName") { Value = setting.FileName };
					var settingDefaultNode = new XElement("IsDefault") { Value = setting.isDefault.ToString() };
					// ToArgb packs alpha, red, green and blue into one int, and X4 pads to at
					// least four hex digits. An opaque colour yields eight digits, e.g. red gives
					// FFFF0000, which Helper.GetColorFromString reads back after adding '#'.
					var settingColorNode = new XElement("Color") { Value = setting.SymbolColor.ToArgb().ToString("X4") };

					settingNode.Add(settingNameNode);
					settingNode.Add(settingTypeNode);
					settingNode.Add(settingFileNameNode);
					settingNode.Add(settingDefaultNode);
					settingNode.Add(settingColorNode);

					settingsNode.Add(settingNode);
				}



				// Opening the StreamWriter creates the file at path, or overwrites it.
				using (var streamWriter = new StreamWriter(path))
				{
					xmlDocument.Save(streamWriter);
				}

				xmlDocument = null;
				MessageBox.Show(Properties.Resources.SettingExporter_ExportSettings_ExportSuccess);
			}
			catch (Exception) { }
		}

		private string GetExportPath()
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = StaticVariables.DialogFilter;
			saveFileDialog.CheckPathExists = true;
			saveFileDialog.ShowDialog();
			string fileName = saveFileDialog.FileName;
			saveFileDialog = null;
			return fileName;
		}
	}
}
