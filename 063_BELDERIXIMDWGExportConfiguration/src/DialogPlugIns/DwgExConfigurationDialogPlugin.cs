/*
 * Adds an export menu to an IM dialog that writes the configuration behind the dialog's current
 * record to a JSON file the user chooses. The menu is built only for the Topobase system user. The
 * click handler loads the configuration by the record's Fid and asks for a file path prefilled
 * from its name. It then hands both to ExportHelper and reports success or failure in a message
 * box.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.DWG.Export.Configuration.DbTables;
using BELDERIX.IM.DWG.Export.Configuration.Helpers;
using BELDERIX.IM.DWG.Export.Configuration.Properties;
using MenuItem = Autodesk.Map.IM.Forms.MenuItem;

namespace BELDERIX.IM.DWG.Export.Configuration.DialogPlugIns
{
    /// <summary>
    /// Configuration Dialogplugin
    /// </summary>
    public class DwgExConfigurationDialogPlugin : DialogPlugIn
    {
        #region MenuItems

        /// <summary>
        /// Both menu items are created once per plugin instance and added to the dialog menu again
        /// each time InitMenu fires.
        /// </summary>
        public MenuItem mnuExportRoot = new MenuItem();
        public MenuItem mnuExportExportDwgConfiguration = new MenuItem();

        #endregion MenuItems

        #region DialogPlugin-Methods

        /// <summary>
        /// Initialize Dialog Menu
        /// </summary>
        public DwgExConfigurationDialogPlugin()
        {
            this.InitMenu += new MenuEventHandler(DialogPlugIn_InitMenu);
        }

        /// <summary>
        /// Check License
        /// </summary>
        /// <returns></returns>
        public sealed override bool LicenseAvailable()
        {
            // The product name comes from this assembly's AssemblyProductAttribute; if
            // ProductManager knows no product by that name, the title passed on is null.
            Assembly asm = this.GetType().Assembly;
            string id = asm.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string title = ProductManager.GetInstance().GetProductByName(id)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(asm, title, Resources.genModulName, false, false);
        }

        /// <summary>
        /// Create IM Dialog meni
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DialogPlugIn_InitMenu(object sender, MenuEventArgs e)
        {
            // Users other than the Topobase system user get no export entry at all.
            if (this.Application.Connection.IsTopobaseSystemUser)
            {
                e.Menu.MenuItems.Add(mnuExportRoot, "Exportieren");
                mnuExportRoot.MenuItems.Add(mnuExportExportDwgConfiguration, "DWG Konfiguration exportieren");

                // This handler is removed before it is attached each time InitMenu fires, so one
                // click runs the export once.
                mnuExportExportDwgConfiguration.Click -= new MenuItemClickEventHandler(MnuExportExportDwgConfiguration_Click);
                mnuExportExportDwgConfiguration.Click += new MenuItemClickEventHandler(MnuExportExportDwgConfiguration_Click);
            }
        }

        /// <summary>
        /// Utilize DWG Configuration Menu item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MnuExportExportDwgConfiguration_Click(object sender, MenuItemClickEventArgs e)
        {
            // The configuration exported is the one whose Fid is the dialog's current record.
            DwgExConfiguration dwgExConfiguration = DwgExConfiguration.Get(this.Dialog.Record.Fid(), this.Dialog.Connection);
            string filePath = SaveConfigAsDialog(dwgExConfiguration.NameNumber);

            // An empty path means the save dialog was cancelled, so nothing is written and no
            // message is shown.
            if (!String.IsNullOrEmpty(filePath))
            {
                if (ExportHelper.ExportConfiguration(dwgExConfiguration, filePath, this.Dialog.Connection))
                {
                    this.Application.MessageBox("Konfiguration wurde gespeichert.", "DWG Konfiguration gespeichert", MessageBoxIcon.Information);
                }
                else
                {
                    this.Application.MessageBox("Fehler beim Speichern der Konfiguration!", "DWG Konfiguration nicht gespeichert", MessageBoxIcon.Error);
                }
            }
        }
        #endregion DialogPlugin-Methods

        #region Helper
        /// <summary>
        /// Dialog to save DWG Configuration
        /// </summary>
        /// <returns></returns>
        private static string SaveConfigAsDialog(string configurationName)
        {
            SaveFileDialog saveDialog = new SaveFileDialog
            {
                Title = Resources.SaveConfigFileDialogTitle,
                FileName = ExportHelper.CreateCorrectFileName(configurationName),
                Filter = Resources.SaveConfigFileDialogFileFilter,
                FilterIndex = 1,
                RestoreDirectory = true
            };

            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                return saveDialog.FileName;
            }
            else
            {
                // Cancelling returns an empty string rather than null, which the caller tests with
                // IsNullOrEmpty.
                return String.Empty;
            }
        }
        #endregion Helper
    }
}
