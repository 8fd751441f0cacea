/*
 * Imports a .dts file written by SettingExporter into the document's settings. The file's Version
 * must not be newer than TransferVersion. ReadFile then parses the repository path, the
 * user-symbol flag and every valid Setting element before Import writes anything. Import only adds
 * entries that do not yet exist for all users, so existing values keep their stored content, and
 * it reports how many entries it wrote. Exceptions are shown to the user as their message.
 */
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Settings.IO;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Settings.StaticMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace BELDERIX.IM.DisplayTools.TemporaryLayer.Settings.Transfer
{
	internal class SettingImporter
	{
		private Document document;
		public SettingImporter(Document doc)
		{
			document = doc;
		}
		internal void ImportSettingsToDB()
		{
			try
			{
				var path = GetFileToImport();

				if (string.IsNullOrEmpty(path))
				{
					return;
				}

				XDocument file = XDocument.Load(path);

				// The first Version element anywhere in the document is used; in an exported file
				// that is the root's child.
				var exportVersion = file.Descendants(XName.Get("Version")).FirstOrDefault()?.Value;

				if (!CanReadImportFile(exportVersion))
				{
					MessageBox.Show(Properties.Resources.SettingImporter_ImportSettingsToDB_ErrCreatedByANewerVersion);
					return;
				}

				ReadFile(file);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}

		/// <summary>
		/// All parsing happens here before Import runs, and ToList forces the lazy GetAllSettings.
		/// An invalid ALLOW_USER_SYMBOLS value therefore throws before any entry is written.
		/// </summary>
		private void ReadFile(XDocument file)
		{
			var repoPath = GetRepoPath(file);
			var allowUserSymbols = GetAllowUserSymbols(file);
			List<Setting> settings = GetAllSettings(file).ToList();

			Import(repoPath, allowUserSymbols, settings);
		}

		private void Import(string repoPath, bool allowUserSymbols, List<Setting> settings)
		{
			// Counts every entry written, including the repository path and the user-symbol flag.
			// Example: an empty database and three valid settings give 5.
			int symbolAmount = 0;
			SettingsWriter settingsWriter = new SettingsWriter(document);

			if (!document.Settings.Exists("BELDERIX.DISPLAYTOOLS", "REPOPATH", Autodesk.Map.IM.Settings.Dependency.All))
			{
				settingsWriter.WriteRepoPath(repoPath);
				symbolAmount += 1;
			}

			if (!document.Settings.Exists("BELDERIX.DISPLAYTOOLS", "ALLOW_USER_SYMBOLS", Autodesk.Map.IM.Settings.Dependency.All))
			{
				settingsWriter.WriteAllowUserSymbols(allowUserSymbols);
				symbolAmount += 1;
			}


			foreach (var newSetting in settings)
			{
				// Existence is checked by name for all users, and an existing entry keeps its
				// stored values.
				if (!document.Settings.Exists("BELDERIX.DISPLAYTOOLS.SYMBOLS", newSetting.Name, Autodesk.Map.IM.Settings.Dependency.All))
				{
					settingsWriter.WriteSymbolSetting(newSetting.Name, newSetting.Type.ToString(), newSetting.FileName, newSetting.isDefault, newSetting.SymbolColor);
					symbolAmount += 1;
				}
			}
			MessageBox.Show(string.Format(Properties.Resources.SettingImporter_Import_ImportSuccess, symbolAmount));
		}

		private IEnumerable<Setting> GetAllSettings(XDocument xmlDocument)
		{
			// Yields nothing when the file has no Settings element.
			var xmlNodeSettings = xmlDocument.Descendants(XName.Get(StaticVariables.EXPORT_SETTINGS)).FirstOrDefault()?.Descendants(XName.Get(StaticVariables.EXPORT_SETTING));

			if (xmlNodeSettings is null)
			{
				yield break;
			}

			foreach (var xmlNodeSetting in xmlNodeSettings)
			{
				Setting newSetting = new Setting();

				// A missing child element (First throws), an unknown type or an unparsable
				// IsDefault skips that Setting. An unreadable colour does not, since it becomes
				// black.
				try
				{
					newSetting.Name = xmlNodeSetting.Descendants(XName.Get("Name")).First().Value;
					newSetting.SetType(xmlNodeSetting.Descendants(XName.Get("Type")).First().Value);
					if (newSetting.Type is Setting.Types.Null)
					{
						throw new Exception(Properties.Resources.Helper_GetBooleanFromString_ErrInvalidType);
					}
					newSetting.FileName = xmlNodeSetting.Descendants(XName.Get("FileName")).First().Value;
					newSetting.isDefault = Helper.GetBooleanFromString(xmlNodeSetting.Descendants(XName.Get("IsDefault")).First().Value);
					newSetting.SymbolColor = Helper.GetColorFromString(xmlNodeSetting.Descendants(XName.Get("Color")).First().Value);
				}
				catch (Exception)
				{
					continue;
				}

				// Entries with an empty Name are dropped as well.
				if (!String.IsNullOrEmpty(newSetting.Name))
				{
					yield return newSetting;
				}
			}
		}

		private bool GetAllowUserSymbols(XDocument file)
		{
			// A missing or empty flag counts as false. Any other text that is not a boolean throws
			// and aborts the import.
			var value = file.Descendants(XName.Get("ALLOW_USER_SYMBOLS")).FirstOrDefault()?.Value;
			if (String.IsNullOrEmpty(value))
			{
				return false;
			}
			else
			{
				return Helper.GetBooleanFromString(value);
			}
		}

		private string GetRepoPath(XDocument file)
		{
			var value = file.Descendants(XName.Get("REPOPATH")).FirstOrDefault()?.Value;
			if (String.IsNullOrEmpty(value))
			{
				return null;
			}
			else
			{
				return value;
			}
		}

		/// <summary>
		/// Accepts only files whose version is lower than or equal to TransferVersion. With 1.0.1,
		/// a file "1.0.0" passes and "1.1" fails; an empty or unparsable version fails too.
		/// </summary>
		private bool CanReadImportFile(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return false;
			}
			else
			{
				try
				{
					var sortedVersion = new Version(value);
					if (StaticVariables.TransferVersion.CompareTo(sortedVersion) > -1)
					{
						return true;
					}
				}
				catch { }
				return false;
			}
		}

		/// <summary>
		/// Returns an empty string when the dialog is cancelled, which the caller treats as no
		/// import.
		/// </summary>
		private string GetFileToImport()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = StaticVariables.DialogFilter;
			openFileDialog.Multiselect = false;
			openFileDialog.ShowDialog();
			string file = openFileDialog.FileName;
			openFileDialog = null;
			return file;
		}
	}
}
