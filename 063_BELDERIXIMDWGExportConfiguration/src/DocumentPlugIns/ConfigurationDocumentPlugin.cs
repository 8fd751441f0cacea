/*
 * Adds an entry to an IM document's export context menu that writes every DWG export configuration
 * on the document's connection to its own JSON file in a folder the user picks. OnInitMenus gets
 * the export root menu from the shared ContextMenu helper and attaches the entry only when one is
 * returned. The click handler exports each configuration through ExportHelper under a file name
 * derived from its name, reporting each failure separately before a closing message.
 */
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.DWG.Export.Common.UI;
using BELDERIX.IM.DWG.Export.Configuration.DbTables;
using BELDERIX.IM.DWG.Export.Configuration.Helpers;
using BELDERIX.IM.DWG.Export.Configuration.Properties;
using System;
using System.Windows.Forms;
using MenuItem = Autodesk.Map.IM.Forms.MenuItem;
using ContextMenu = BELDERIX.IM.DWG.Export.Common.UI.ContextMenu;

namespace BELDERIX.IM.DWG.Export.Configuration.DocumentPlugIns
{
    public class ConfigurationDocumentPlugin : DocumentPlugIn
    {
        #region DocumentPlugin-Methods
        /// <summary>
        /// Initialize DocumentPlugin
        /// </summary>
        public ConfigurationDocumentPlugin()
        {
            Load += DocumentPlugin_Load;
        }

        /// <summary>
        /// Check license
        /// </summary>
        /// <returns></returns>
        public sealed override bool LicenseAvailable()
        {
            // Same license check as the dialog plugin: the product name from this assembly's
            // AssemblyProductAttribute is resolved to a title, which is null when no product
            // matches.
            Assembly asm = this.GetType().Assembly;
            string id = asm.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string title = ProductManager.GetInstance().GetProductByName(id)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(asm, title, Resources.genModulName, false, false);
        }

        /// <summary>
        /// Load DocumentPlugin
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DocumentPlugin_Load(object sender, EventArgs e)
        {
            // The value of ProductInfo.CurrentlyRunning is discarded; only the property read
            // itself runs when the document loads.
            _ = Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning;
        }

        /// <summary>
        /// create IM menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnInitMenus(object sender, MenusEventArgs e)
        {
            base.OnInitMenus(sender, e);

            MenuItem mnuExportRoot = new ContextMenu().GetExportRootMenu(Document);
            
            // When the helper returns no export root menu, the document gets no export entry.
            if (mnuExportRoot is not null)
            {
                this.AddExportMenu(mnuExportRoot);
            }
        }

        /// <summary>
        /// Add exportmenu to context menu
        /// </summary>
        /// <param name="rootMenuItem"></param>
        private void AddExportMenu (MenuItem rootMenuItem)
        {
            // A new menu item is created and wired on each call, so the click handler is attached
            // to that item only.
            MenuItem mnuExportDwgConfig = new MenuItem();
            rootMenuItem.MenuItems.Add(mnuExportDwgConfig, Resources.DocPlugInExportMenuItemTitle);
            mnuExportDwgConfig.Click += new MenuItemClickEventHandler(ExportMenuItem_Click);
        }

        /// <summary>
        /// Export dialog menu button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportMenuItem_Click(object sender, MenuItemClickEventArgs e)
        {
            string workspace = SelectFolderDialog();
            if (String.IsNullOrEmpty(workspace))
            {
                return;
            }
            // A failed configuration only produces an error message; the loop goes on with the
            // next one.
            foreach (DwgExConfiguration dwgExConfiguration in DwgExConfiguration.GetAll(this.Connection))
            {
                string fileName = ExportHelper.CreateCorrectFileName(dwgExConfiguration.NameNumber);
                // The file name comes from the configuration's NameNumber, so configurations whose
                // names sanitize to the same text target the same path.
                string savePath = System.IO.Path.Combine(workspace, fileName);

                if (!ExportHelper.ExportConfiguration(dwgExConfiguration, savePath, this.Connection))
                {
                    this.Application.MessageBox("Konfiguration [" + dwgExConfiguration.NameNumber + "] konnte nicht gespeichert werden.", "DWG Konfiguration nicht gespeichert", MessageBoxIcon.Error);
                }
            }
            // This message is shown after the loop in every case, including when there are no
            // configurations or some of them failed.
            this.Application.MessageBox("Konfigurationen wurde gespeichert.", "DWG Konfiguration exportiert", MessageBoxIcon.Information);
        }
        #endregion DocumentPlugin-Methods

        #region Properties
        public TBConnection Connection 
        {
            get 
            { 
                return this.Document.Connection; 
            }
        }
        #endregion Properties

        #region Helper
        /// <summary>
        /// Dialog to save DWG Configuration
        /// </summary>
        /// <returns></returns>
        private static string SelectFolderDialog()
        {
            FolderBrowserDialog saveDir = new FolderBrowserDialog
            {
                SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                Description = Resources.SaveConfigsFolderDialogTitle,
                ShowNewFolderButton = true
            };

            if (saveDir.ShowDialog() == DialogResult.OK)
            {
                return saveDir.SelectedPath;
            }
            else
            {
                // Cancelling returns an empty string, which makes the click handler stop before
                // exporting anything.
                return String.Empty;
            }
        }
        #endregion Helper
    }
}
