/*
 * Loads the document's symbol settings into memory and writes, removes and hands them out again.
 * ReadConfig has to run first. It reads the repository path and the user-symbol flag, and finds
 * each symbol key in TB_SETTINGS with GetItemKeys. It fills a Setting from the database through
 * SettingsReader and, when that passes IsDbValid, completes it from its XML file in the repository
 * with XmlSettingsReader. WriteSettingToDB looks for an existing default of the same type in the
 * in-memory list, not the database, so its answer reflects the last ReadConfig.
 */
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Settings.Exceptions;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Settings.IO;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Symbols;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;


namespace BELDERIX.IM.DisplayTools.TemporaryLayer.Settings
{
	public class Configuration
	{
		/// <summary>
		/// Rebuilt by each ReadConfig. Settings that fail validation stay in it with their errors
		/// attached.
		/// </summary>
		private List<Setting> settings = new List<Setting>();
		private string repoPath;
		private bool allowUserSymbols;

		internal string RepoPath => repoPath;
		internal bool AllowUserSymbols => allowUserSymbols;

		public void ReadConfig(Document document)
		{
			// Clearing first lets a second ReadConfig replace the list instead of adding
			// duplicates.
			settings.Clear();
			allowUserSymbols = document.Settings.ReadBoolean("BELDERIX.DISPLAYTOOLS", "ALLOW_USER_SYMBOLS", Autodesk.Map.IM.Settings.Dependency.All);
			repoPath = document.Settings.ReadString("BELDERIX.DISPLAYTOOLS", "REPOPATH", Autodesk.Map.IM.Settings.Dependency.All);

			var settingsReader = new SettingsReader(document);
			var symbolReader = new XmlSettingsReader();

			var symbolSettings = GetItemKeys(document, "BELDERIX.DISPLAYTOOLS.SYMBOLS");

			foreach (var symbolSetting in symbolSettings)
			{
				var setting = settingsReader.ReadSetting("BELDERIX.DISPLAYTOOLS.SYMBOLS", symbolSetting.Key, symbolSetting.Value);
				// The XML file is only opened when the type parsed and the file exists under
				// repoPath. Otherwise the setting keeps only its database fields and the errors
				// IsDbValid recorded.
				if (setting.IsDbValid(repoPath))
				{
					// The same Setting object is passed on, so fields read from the database stay.
					// The XML values (version, type, default name, symbol element) are added or
					// overwrite them, and FileName becomes the bare file name.
					setting = symbolReader.ReadSetting(Path.Combine(repoPath, setting.FileName), setting);
					// The return value is not used here; the call matters for the errors it adds
					// to the setting.
					setting.IsXmlValid();
				}

				settings.Add(setting);
			}
		}

		public void WriteSettingToDB(Document document, string name, string type, string fileName, bool isDefault, System.Drawing.Color color, bool overrideSetting)
		{
			// With overrideSetting true, an existing entry of the same name is written over. With
			// false it is refused with SettingAlreadyExistsException.
			if (!overrideSetting)
			{
				if (document.Settings.Exists("BELDERIX.DISPLAYTOOLS.SYMBOLS", name, Autodesk.Map.IM.Settings.Dependency.All))
				{
					throw new SettingAlreadyExistsException(Properties.Resources.Configuration_WriteSettingToDB_ERRSettingAlreadyExists);
				}
			}

			var settingsWriter = new SettingsWriter(document);

			// A prompt appears only when the new setting is to be the default and a different
			// setting of the same type already is. Answering No leaves the database untouched.
			if (CheckIfTypeHasDefault(type, name) && isDefault)
			{
				if (DialogResult.Yes == MessageBox.Show(Properties.Resources.Configuration_WriteSettingToDB_SetNewDefault, Properties.Resources.Configuration_WriteSettingToDB_SetNewDefaultTitle, MessageBoxButtons.YesNo))
				{
					// Every setting of the type, including one with the same name, is rewritten as
					// not default using the values loaded by ReadConfig. The final write below
					// then stores the new default.
					var settingsOfType = GetAllSettingsFromType(type);
					foreach (Setting setting in settingsOfType)
					{
						settingsWriter.WriteSymbolSetting(setting.Name, setting.Type.ToString(), setting.FileName, false, setting.SymbolColor);
					}
				}
				else
				{
					return;
				}
			}

			settingsWriter.WriteSymbolSetting(name, type, fileName, isDefault, color);
		}

		/// <summary>
		/// Ignoring an entry with the same name means re-saving the current default of a type does
		/// not ask again. Example: A is the default Line setting. Saving A as default finds no
		/// other default, while saving B as default finds A.
		/// </summary>
		private bool CheckIfTypeHasDefault(string type, string settingName)
		{
			return GetAllSettingsFromType(type).Any(item => item.isDefault && !item.Name.Equals(settingName));
		}

		private IEnumerable<Setting> GetAllSettingsFromType(string type)
		{
			// Compares the enum's text exactly, so type must be spelled Point, Line, Area or Text.
			// Settings that parsed as Null match "Null".
			return settings
				.GroupBy(item => item.Type)
				.SelectMany(group => group)
				.Where(item => item.Type.ToString().Equals(type));
		}

		public void RemoveSetting(Document document, string settingName)
		{
			var settingsWriter = new SettingsWriter(document);
			settingsWriter.RemoveSetting(settingName);
		}

		/// <summary>
		/// Returns the live list, so callers see the contents left by the latest ReadConfig.
		/// </summary>
		public IEnumerable<Setting> GetSettings()
		{
			return settings;
		}

		/// <summary>
		/// Collects the keys for the theme whose value is empty, for all users or for the current
		/// user only. A key found for both keeps the current user's entry.
		/// </summary>
		private Dictionary<string, Autodesk.Map.IM.Settings.Dependency> GetItemKeys(Document document, string itemThema)
		{
			Dictionary<string, Autodesk.Map.IM.Settings.Dependency> keys = new Dictionary<string, Autodesk.Map.IM.Settings.Dependency>();
			Command cmd = document.Connection.CreateCommand();
			// The theme is upper-cased and any single quote is doubled so it stays one SQL string
			// literal. With no % or _ in it, LIKE compares the whole value.
			cmd.CommandText = "SELECT * FROM TB_SETTINGS WHERE ITEMTHEMA like '" + itemThema.ToUpper().Replace("'", "''") + "'";
			using (cmd)
			{
				using (DataReader dr = cmd.ExecuteReader())
				{
					int keyIndex = dr.GetOrdinal("ITEMKEY");
					int valueIndex = dr.GetOrdinal("ITEMVALUE");
					int idIndex = dr.GetOrdinal("USER_ID");

					while (dr.Read())
					{
						// Only rows with a null or empty value are taken as keys.
						if (String.IsNullOrEmpty(dr.GetString(valueIndex)))
						{
							var user = dr.GetString(idIndex);
							if (user.Equals("ALL"))
							{
								if (!keys.ContainsKey(dr.GetString(keyIndex)))
									keys.Add(dr.GetString(keyIndex), Autodesk.Map.IM.Settings.Dependency.All);
							}
							else if (user.Equals(document.ApplicationObject.UserId))
							{
								// Indexer assignment lets the user's row replace an ALL entry
								// whatever order the rows arrive in, while the ALL branch never
								// replaces an existing key. Rows of other users are skipped.
								keys[dr.GetString(keyIndex)] = Autodesk.Map.IM.Settings.Dependency.User;
							}
						}
					}

				}

			}
			return keys;
		}
	}
}
