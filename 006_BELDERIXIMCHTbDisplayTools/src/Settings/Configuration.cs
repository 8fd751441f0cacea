/*
 * Holds a document's symbol configuration in memory and writes changes back through the settings
 * store. ReadConfig must run first: it fills the repository path, the user-symbol flag and the
 * settings list, and WriteSettingToDB's default check, GetSettings and the exporter all work from
 * that list. Each symbol key is found by querying TB_SETTINGS and then read from its database
 * collection. When its type and file pass the database checks, the setting is completed from its
 * XML file in the repository. Writes and removals go to the database only, so the in-memory list
 * stays as last read until ReadConfig runs again.
 */
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;

using BELDERIX.IM.CH.TbDisplayTools.Properties;
using BELDERIX.IM.CH.TbDisplayTools.Settings.Exceptions;
using BELDERIX.IM.CH.TbDisplayTools.Settings.IO;
using BELDERIX.IM.CH.TbDisplayTools.Symbols;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.TbDisplayTools.Settings
{
    public class Configuration
    {
        #region Configuration

        /// <summary>
        /// Folder holding the symbol XML files; each setting's FileName is combined with it.
        /// </summary>
        private string repoPath;

        internal string RepoPath
        {
            get
            {
                return repoPath;
            }
        }

        private bool allowUserSymbols;

        internal bool AllowUserSymbols
        {
            get
            {
                return allowUserSymbols;
            }
        }
        #endregion

        /// <summary>
        /// Filled only by ReadConfig; settings that fail validation are kept with their errors
        /// recorded, not dropped.
        /// </summary>
        private List<Setting> settings = new List<Setting>();

        /// <summary>
        /// Loads the complete configuration from the given document
        /// </summary>
        /// <param name="document">the current document</param>
        public void ReadConfig(Document document)
        {
            // Clearing first keeps a second ReadConfig call from duplicating entries.
            settings.Clear();

            allowUserSymbols = document.Settings.ReadBoolean("BELDERIX.DISPLAYTOOLS", "ALLOW_USER_SYMBOLS", Dependency.System);
            repoPath = document.Settings.ReadString("BELDERIX.DISPLAYTOOLS", "REPOPATH", Dependency.System);

            var reader = new SettingsReader(document);
            var xmlReader = new XmlSettingsReader();

            // Keys arrive as name-to-dependency pairs, so each symbol key is read once: from the
            // user entry when one exists, otherwise from the system entry.
            foreach (KeyValuePair<string, Dependency> itemKey in GetItemKeys(document, "BELDERIX.DISPLAYTOOLS.SYMBOLS"))
            {
                var setting = reader.ReadSetting("BELDERIX.DISPLAYTOOLS.SYMBOLS", itemKey.Key, itemKey.Value);

                // Checks that the type parsed to something other than Null and that the file
                // exists under the repository path; each failure is recorded on the setting.
                if (setting.IsDbValid(repoPath))
                {//only fill setting from xml if the db-values seems to be valid
                    // The XML reader overwrites Type and FileName from the file and adds Version,
                    // DefaultName and the symbol element.
                    setting = xmlReader.ReadSetting(Path.Combine(repoPath, setting.FileName), setting);
                    // Called for the errors it records; the setting is added below whether or not
                    // it passes.
                    setting.IsXmlValid();
                }

                settings.Add(setting);
            }
        }

        /// <summary>
        /// Writes the settings to the database
        /// </summary>
        /// <param name="document">the current document</param>
        /// <param name="name">the name for the new entry</param>
        /// <param name="type">the type for the new entry (point,line,area)</param>
        /// <param name="fileName">the filename for the new entry</param>
        public void WriteSettingToDB(Document document, string name, string type, string fileName, bool isDefault, Color color, bool overrideSetting)
        {
            // With overrideSetting false, an existing system entry of the same name aborts the
            // write with an exception before anything is changed.
            if (!overrideSetting && document.Settings.Exists("BELDERIX.DISPLAYTOOLS.SYMBOLS", name, Dependency.System))
            {
                throw new SettingAlreadyExistsException(Resources.Configuration_WriteSettingToDB_ERRSettingAlreadyExists);
            }

            var writer = new SettingsWriter(document);

            // The prompt appears only when the new entry is to be a default and another loaded
            // setting of the same type, compared by name, already is one.
            if (CheckIfTypeHasDefault(type, name) & isDefault)
            {
                // Answering No leaves the database untouched, including the new entry itself.
                if (DialogResult.Yes == MessageBox.Show(Resources.Configuration_WriteSettingToDB_SetNewDefault, Resources.Configuration_WriteSettingToDB_SetNewDefaultTitle, MessageBoxButtons.YesNo))
                {
                    // Change existing default to not default
                    foreach (Setting s in GetAllSettingsFromType(type))
                    {
                        // Rewrites each loaded setting of this type as non-default, keeping its
                        // other values. Example: Point settings A (default) and B are both written
                        // as non-default, then the new entry is written as default.
                        writer.WriteSymbolSetting(s.Name, s.Type.ToString(), s.FileName, false, s.SymbolColor);
                    }
                }
                else
                {
                    return;
                }
            }

            writer.WriteSymbolSetting(name, type, fileName, isDefault, color);
        }

        /// <summary>
        /// A setting named settingName is excluded, so re-saving an existing default under its own
        /// name does not prompt.
        /// </summary>
        private bool CheckIfTypeHasDefault(string type, string settingName)
        {
            return GetAllSettingsFromType(type).Any(item => item.isDefault && !item.Name.Equals(settingName));
        }

        /// <summary>
        /// Grouping and then flattening only reorders the list; the filter compares the enum name
        /// to type exactly, so "Point" matches and "point" does not.
        /// </summary>
        private IEnumerable<Setting> GetAllSettingsFromType(string type)
        {
            return settings.GroupBy(item => item.Type)
                                                      .SelectMany(group => group)
                                                      .Where(item => item.Type.ToString().Equals(type));
        }

        /// <summary>
        /// Removes a setting from the configuration
        /// </summary>
        /// <param name="document">the current document</param>
        /// <param name="settingName">th name of the setting to delete</param>
        public void RemoveSetting(Document document, string settingName)
        {
            var writer = new SettingsWriter(document);
            writer.RemoveSetting(settingName);
        }

        /// <summary>
        /// Gets all settings
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Setting> GetSettings()
        {
            return settings;
        }

        /// <summary>
        /// Maps each key of one theme to System for rows whose USER_ID is ALL, or to User for rows
        /// of the current user; rows of other users are ignored.
        /// </summary>
        private Dictionary<string, Dependency> GetItemKeys(Document document, string itemThema)
        {
            Dictionary<string, Dependency> keyDependency = new Dictionary<string, Dependency>();

            var cmd = document.Connection.CreateCommand();
            // The theme is upper-cased and its single quotes are doubled before it is placed in
            // the LIKE pattern.
            cmd.CommandText = string.Format("SELECT * FROM TB_SETTINGS WHERE ITEMTHEMA like '{0}'", itemThema.ToUpper().Replace("'", "''"));
            using (cmd)
            {
                using (DataReader rdr = cmd.ExecuteReader())
                {
                    int itemKey = rdr.GetOrdinal("ITEMKEY");
                    int itemValue = rdr.GetOrdinal("ITEMVALUE");
                    int userId = rdr.GetOrdinal("USER_ID");
                    while (rdr.Read())
                    {
                        // Only rows with an empty ITEMVALUE count as keys.
                        if (String.IsNullOrEmpty(rdr.GetString(itemValue)))
                        {
                            string source = rdr.GetString(userId);
                            if (source.Equals("ALL"))
                            {
                                // A key existing for ALL and for the current user is kept once,
                                // as a user entry.
                                if (!keyDependency.ContainsKey(rdr.GetString(itemKey)))
                                {
                                    keyDependency[rdr.GetString(itemKey)] = Dependency.System;
                                }
                            }
                            else if (source.Equals(document.Application.UserId))
                            {
                                // A user row replaces a System entry already stored for the same
                                // key.
                                keyDependency[rdr.GetString(itemKey)] = Dependency.User;
                            }
                        }
                    }
                }
            }

            return keyDependency;
        }
    }
}
