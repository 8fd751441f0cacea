/*
 * Adds two entries to the document's toolbox menu, one under its Import submenu and one under its
 * Export submenu, which open wizards for importing and exporting an Interlis configuration. Each
 * click builds a data object bound to the current document, wraps it with a navigation panel in a
 * wizard window and shows that window without blocking. The menu items are fields, so the same two
 * objects are reused on every menu initialisation. Any failure while opening a wizard is logged
 * with the messages of the whole inner-exception chain rather than rethrown.
 */
using System;
using System.Reflection;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Forms.WpfControls.Navigation;
using Autodesk.Map.IM.Forms.WpfControls.Wizard;
using BELDERIX.IM.CH.Interlis2.Configuration.Export;
using BELDERIX.IM.CH.Interlis2.Configuration.Import;
using BELDERIX.IM.CH.Interlis2.Properties;

namespace BELDERIX.IM.CH.Interlis2.Configuration
{
    public class ConfigurationPlugIn : DocumentPlugIn
    {
        public readonly MenuItem MenuImportInterlisConfiguration = new MenuItem();
        public static readonly DMCodeNumber DataModelCode = new DMCodeNumber(84, 17, 21);
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private WizardWindow mainWindow;
        public MenuItem MenuExportInterlisConfiguration = new MenuItem();


        public override void OnInitMenus(object sender, MenusEventArgs e)
        {
            base.OnInitMenus(sender, e);

            // Under the web service product no menu items are added at all.
            if (ProductInfo.CurrentlyRunning == Product.TopobaseWebService)
                return;

            // The toolbox context menu holds both the Import and the Export submenus used below.
            Menu exportMenu = e.Menus[DocumentContextMenuType.Toolbox];
            MenuItem menuImport = exportMenu.MenuItems[NamedMenuItemType.Import];
            MenuImportInterlisConfiguration.Text = Resources.IEConfigImportMenuItem;
            // The Click handler is removed before it is added, so repeated init calls keep one.
            MenuImportInterlisConfiguration.Click -= MenuIEConfigImport_Click;
            MenuImportInterlisConfiguration.Click += MenuIEConfigImport_Click;
            menuImport.MenuItems.Add(MenuImportInterlisConfiguration);

            MenuItem exportMenuItems = exportMenu.MenuItems[NamedMenuItemType.Export];
            MenuExportInterlisConfiguration.Text = Resources.IEConfigExportMenuItem;
            MenuExportInterlisConfiguration.Click -= MenuIEConfiguration_Click;
            MenuExportInterlisConfiguration.Click += MenuIEConfiguration_Click;
            exportMenuItems.MenuItems.Add(MenuExportInterlisConfiguration);
        }

        /// <summary>
        /// Indicates the availability.
        /// true: document plugIn is available
        /// false: document plugIn is not available
        /// </summary>
        public override bool IsPlugInAvailable
        {
            get
            {
                // && binds tighter than ||, so the plug-in is available in enterprise mode on any
                // database but PostgreSQL, and on SQLite whether or not enterprise mode is on.
                return Document.Connection.EnterpriseMode && !Document.Connection.Identifier.DatabaseType.Equals("PostgreSQL")
                       || Document.Connection.Identifier.DatabaseType.Equals("SQLite");
            }
        }


        private void MenuIEConfiguration_Click(object sender, MenuItemClickEventArgs e)
        {
            WizardWindow wizardWindow = null;
            try
            {
                ConfigExportNavigationPanel panel = new ConfigExportNavigationPanel();
                var dataObject = new ConfigExportDataObject(Document);
                wizardWindow = new DefaultWizardController(Application, dataObject).CreateWizardWindow(Resources.IEConfigExportTitle, panel);
                // The file path is set on the data object only after the wizard window has been
                // created from it.
                dataObject.IEConfigFilePath = @"c:\Temp\";
                // The WPF wizard window is shown modeless from a Windows Forms host, so keyboard
                // input has to be forwarded to it or typing would not reach its fields.
                System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(wizardWindow);
                wizardWindow.Show();
            }
            catch (Exception ex)
            {
                if (wizardWindow == this.mainWindow)
                {
                    this.mainWindow = null;
                }
                // message starts as null and concatenation treats null as empty, so an outer
                // exception "A" with inner "B" logs "A" and "B", each followed by a newline.
                string message = null;
                Exception currEx = ex;
                while (currEx != null)
                {
                    message += currEx.Message + Environment.NewLine;
                    currEx = currEx.InnerException;
                }
                logger.Error(message);
            }
        }

        private void MenuIEConfigImport_Click(object sender, MenuItemClickEventArgs e)
        {
            WizardWindow wizardWindow = null;
            try
            {
                // Mirrors the export handler, using the import panel, import data object and
                // import title instead.
                ConfigImportNavigationPanel panel = new ConfigImportNavigationPanel();
                var dataObject = new ConfigImportDataObject(Document);
                wizardWindow = new DefaultWizardController(Application, dataObject).CreateWizardWindow(Resources.IEConfigImportTitle, panel);
                dataObject.IEConfigFilePath = @"c:\Temp\";
                System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(wizardWindow);
                wizardWindow.Show();
            }
            catch (Exception ex)
            {
                if (wizardWindow == this.mainWindow)
                {
                    this.mainWindow = null;
                }
                string message = null;
                Exception currEx = ex;
                while (currEx != null)
                {
                    message += currEx.Message + Environment.NewLine;
                    currEx = currEx.InnerException;
                }
                logger.Error(message);
            }
        }
    }
}
