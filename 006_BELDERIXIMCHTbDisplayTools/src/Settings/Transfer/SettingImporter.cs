/*
 * Imports a .dts file written by SettingExporter into the document's settings. The file's version
 * is checked first. The repository path, user-symbol flag and symbol entries are then all parsed
 * before any write, and only entries with no system-level entry yet are written. Existing entries
 * are never changed, and a message reports how many were added. Any exception ends the import with
 * its message shown.
 */
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.CH.TbDisplayTools.Properties;
using BELDERIX.IM.CH.TbDisplayTools.Settings.Exceptions;
using BELDERIX.IM.CH.TbDisplayTools.Settings.IO;
using BELDERIX.IM.CH.TbDisplayTools.Settings.StaticMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace BELDERIX.IM.CH.TbDisplayTools.Settings.Transfer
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
                var fileToImport = GetFileToImport();
                // Empty when the dialog was cancelled.
                if (string.IsNullOrEmpty(fileToImport))
                {
                    return;
                }

                var xmlDoc = XDocument.Load(fileToImport);
                // Descendants searches the whole document, so the first element named Version in
                // document order is used; in an exported file that is the one directly under the
                // root.
                var version = xmlDoc.Descendants(XName.Get(StaticVariables.EXPORT_VERSION)).FirstOrDefault()?.Value;

                // A missing or unparsable version is reported the same way as a newer one.
                if (!CanReadImportFile(version))
                {
                    MessageBox.Show(Resources.SettingImporter_ImportSettingsToDB_ErrCreatedByANewerVersion);
                    return;
                }

                ReadFile(xmlDoc);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// ToList forces every setting to be parsed before Import writes anything, and an invalid
        /// ALLOW_USER_SYMBOLS value throws here, so such a file adds nothing.
        /// </summary>
        private void ReadFile(XDocument file)
        {
            var repoPath = GetRepoPath(file);
            var allowUserSymbols = GetAllowUserSymbols(file);
            var settings = GetAllSettings(file).ToList();

            Import(repoPath, allowUserSymbols, settings);
        }

        private void Import(string repoPath, bool allowUserSymbols, List<Setting> settings)
        {
            int countAddedEntries = 0;
            var writer = new SettingsWriter(document);

            // The repository path and the flag are written only when no system entry exists; a
            // repository path missing from the file is passed on as null.
            if (!document.Settings.Exists("BELDERIX.DISPLAYTOOLS", "REPOPATH", Autodesk.Map.IM.Settings.Dependency.System))
            {
                writer.WriteRepoPath(repoPath);
                countAddedEntries++;
            }
            if (!document.Settings.Exists("BELDERIX.DISPLAYTOOLS", "ALLOW_USER_SYMBOLS", Autodesk.Map.IM.Settings.Dependency.System))
            {
                writer.WriteAllowUserSymbols(allowUserSymbols);
                countAddedEntries++;
            }
            foreach (Setting set in settings)
            {
                // Existence is checked by name at system level only; unlike WriteSettingToDB,
                // nothing here checks for an existing default of the same type.
                if (!document.Settings.Exists("BELDERIX.DISPLAYTOOLS.SYMBOLS", set.Name, Autodesk.Map.IM.Settings.Dependency.System))
                {
                    writer.WriteSymbolSetting(set.Name, set.Type.ToString(), set.FileName, set.isDefault, set.SymbolColor);
                    countAddedEntries++;
                }
            }

            MessageBox.Show(string.Format(Resources.SettingImporter_Import_ImportSuccess, countAddedEntries));
        }

        /// <summary>
        /// Lazily yields one Setting per usable Setting element. A missing child element or a
        /// non-boolean IsDefault skips that element, and an unknown type is thrown as an exception
        /// so it is skipped too. An unreadable color becomes Black instead. A missing Settings node
        /// yields nothing.
        /// </summary>
        private IEnumerable<Setting> GetAllSettings(XDocument file)
        {
            var item = file.Descendants(XName.Get(StaticVariables.EXPORT_SETTINGS)).FirstOrDefault();
            var settings = item?.Descendants(XName.Get(StaticVariables.EXPORT_SETTING));

            if (settings == null)
            {
                yield break;
            }

            foreach (XElement setting in settings)
            {
                Setting temp = new Setting();
                try
                {
                    temp.Name = setting.Descendants(XName.Get("Name")).First().Value;
                    temp.SetType(setting.Descendants(XName.Get("Type")).First().Value);

                    if (temp.Type == Setting.Types.Null)
                    {
                        throw new Exception(Resources.Helper_GetBooleanFromString_ErrInvalidType);
                    }

                    temp.FileName = setting.Descendants(XName.Get("FileName")).First().Value;
                    temp.isDefault = Helper.GetBooleanFromString(setting.Descendants(XName.Get("IsDefault")).First().Value);
                    temp.SymbolColor = Helper.GetColorFromString(setting.Descendants(XName.Get("Color")).First().Value);
                }
                catch (Exception)
                {
                    continue;
                }

                // Entries with an empty name are dropped, since Import checks and writes by name.
                if (!string.IsNullOrEmpty(temp.Name))
                {
                    yield return temp;
                }
            }
        }

        /// <summary>
        /// A missing or empty value gives false; text that is not a boolean throws and aborts the
        /// import.
        /// </summary>
        private bool GetAllowUserSymbols(XDocument file)
        {
            var value = file.Descendants(XName.Get("ALLOW_USER_SYMBOLS")).FirstOrDefault()?.Value;

            return string.IsNullOrEmpty(value)
                ? false
                : Helper.GetBooleanFromString(value);
        }

        /// <summary>
        /// Maps a missing or empty element to null.
        /// </summary>
        private string GetRepoPath(XDocument file)
        {
            var value = file.Descendants(XName.Get("REPOPATH")).FirstOrDefault()?.Value;

            return string.IsNullOrEmpty(value)
                ? null
                : value;
        }

        /// <summary>
        /// Accepts files whose version is not above TransferVersion: with 1.0.1, files of 1.0.0 and
        /// 1.0.1 pass (CompareTo gives 1 and 0) and 1.1 fails (-1). Text the Version constructor
        /// rejects returns false.
        /// </summary>
        private bool CanReadImportFile(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            try
            {
                var importVersion = new Version(value);
                if (StaticVariables.TransferVersion.CompareTo(importVersion) > -1)
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Only one file can be picked, and the filter limits the dialog to .dts files.
        /// </summary>
        private string GetFileToImport()
        {
            OpenFileDialog saveFileDialog = new OpenFileDialog();
            saveFileDialog.Filter = StaticVariables.DialogFilter;
            saveFileDialog.Multiselect = false;
            saveFileDialog.ShowDialog();
            var result = saveFileDialog.FileName;
            saveFileDialog = null;
            return result;
        }
    }
}
