/*
 * Writes the loaded configuration to a user-chosen .dts file as XML. Under the root come the
 * transfer version, the repository path and the user-symbol flag, then one Setting element per
 * loaded setting with its name, type, file name, default flag and color. It exports the
 * Configuration's in-memory list, so ReadConfig must have run, and settings carrying validation
 * errors are exported too. A failure at any step ends the export with an error box.
 */
using BELDERIX.IM.CH.TbDisplayTools.Settings.Exceptions;
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace BELDERIX.IM.CH.TbDisplayTools.Settings.Transfer
{
    internal class SettingExporter
    {
        internal void ExportSettings(Configuration configuration)
        {
            try
            {
                var exportPath = GetExportPath();
                // An empty path means the dialog was cancelled, and nothing is written.
                if (string.IsNullOrEmpty(exportPath))
                {
                    return;
                }

                var xmlDoc = new XDocument();
                var root = new XElement(StaticVariables.RootNode);

                xmlDoc.Add(root);

                root.Add(new XElement(StaticVariables.EXPORT_VERSION) { Value = StaticVariables.TransferVersion.ToString() });
                // Assigning null to an XElement value throws, so a null repository path or setting
                // name ends in the error box.
                root.Add(new XElement("REPOPATH") { Value = configuration.RepoPath });
                root.Add(new XElement("ALLOW_USER_SYMBOLS") { Value = configuration.AllowUserSymbols.ToString() });

                var settingsNode = new XElement(StaticVariables.EXPORT_SETTINGS);
                root.Add(settingsNode);

                foreach (var setting in configuration.GetSettings())
                {
                    XElement temp = new XElement(StaticVariables.EXPORT_SETTING);

                    temp.Add(new XElement("Name") { Value = setting.Name });
                    temp.Add(new XElement("Type") { Value = setting.Type.ToString() });
                    temp.Add(new XElement("FileName") { Value = setting.FileName });
                    temp.Add(new XElement("IsDefault") { Value = setting.isDefault.ToString() });
                    // ToArgb includes alpha, so an opaque color gives eight hex digits; red
                    // becomes FFFF0000, which Helper.GetColorFromString reads back.
                    temp.Add(new XElement("Color") { Value = setting.SymbolColor.ToArgb().ToString("X4") });

                    settingsNode.Add(temp);
                }

                // An existing file at the path is overwritten.
                using (var writer = new StreamWriter(exportPath))
                {
                    xmlDoc.Save(writer);
                }

                xmlDoc = null;

                MessageBox.Show(Properties.Resources.SettingExporter_ExportSettings_ExportSuccess);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the chosen file name, or an empty string when the dialog closes without a
        /// choice.
        /// </summary>
        private string GetExportPath()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = StaticVariables.DialogFilter;
            saveFileDialog.CheckPathExists = true;
            saveFileDialog.ShowDialog();
            var result = saveFileDialog.FileName;
            saveFileDialog = null;
            return result;
        }
    }
}
