using System;
using System.Reflection;
using System.Windows.Forms.Integration;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Forms.WpfControls.Wizard;
using BELDERIX.IM.CH.InterlisExport.Configuration.Export;
using BELDERIX.IM.CH.InterlisExport.Configuration.Import;
using BELDERIX.IM.CH.InterlisExport.Properties;
using DefaultWizardController = Autodesk.Map.IM.Forms.WpfControls.Wizard.DefaultWizardController;
using log4net;
namespace BELDERIX.IM.CH.InterlisExport.Configuration
{
    /// <summary>
    /// Represents the the main plug-in of this application.
    /// </summary>
    public class ConfigurationPlugIn : DocumentPlugIn
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationPlugIn"/> class.
        /// </summary>
        public ConfigurationPlugIn() { }

        #region Data Members

        /// <summary>
        /// The import item is readonly, but the export item can be replaced from outside.
        /// </summary>
        public readonly MenuItem MenuImportInterlisConfiguration = new MenuItem();
        public MenuItem MenuExportInterlisConfiguration = new MenuItem();
        private WizardWindow m_MainWindow;
        /// <summary>
        /// Data model code built from the three numbers 2, 17 and 2.
        /// </summary>
        public static readonly DMCodeNumber DataModelCode = new DMCodeNumber(2, 17, 2);
        #endregion Data Members

        #region DocumentPlugIn Members

        /// <summary>
        /// Add menu commands here since when OnDataLoaded is called is already too late to
        /// add the product listeners and they don't get initialized.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnInitMenus(object sender, MenusEventArgs e)
        {
            base.OnInitMenus(sender, e);

            // The SQL Server database manager gets no menu entries from this plug-in.
            if (ProductInfo.CurrentlyRunning == Product.SQLServerDbManager)
                return;

            Menu toolsMenu = e.Menus[DocumentContextMenuType.Tools];

            #region configuration import menu

            // This assumes the Tools menu holds an Import submenu; the indexer's behaviour when it
            // is missing is not handled here.
            toolsMenu.MenuItems[NamedMenuItemType.Import].MenuItems.Add(MenuImportInterlisConfiguration);

            MenuImportInterlisConfiguration.Text = Resources.IEConfigImportMenuItem;
            MenuImportInterlisConfiguration.Click -= MenuIEConfigImport_Click;
            MenuImportInterlisConfiguration.Click += MenuIEConfigImport_Click;

            #endregion configuration import menu

            #region configuration export menu

            toolsMenu.MenuItems[NamedMenuItemType.Export].MenuItems.Add(MenuExportInterlisConfiguration);

            MenuExportInterlisConfiguration.Text = Resources.IEConfigExportMenuItem;
            MenuExportInterlisConfiguration.Click -= MenuIEConfiguration_Click;
            MenuExportInterlisConfiguration.Click += MenuIEConfiguration_Click;

            #endregion configuration export menu
        }

        /// <summary>
        /// An available indicator of this plug-in is Enterprise mode.
        /// </summary>
        public override bool IsPlugInAvailable
        {
            // Availability follows the connection, so the plug-in is offered only in Enterprise
            // mode.
            get { return Document.Connection.EnterpriseMode; }
        }
        #endregion  DocumentPlugIn Members

        /// <summary>
        /// One logger is shared by both click handlers; errors from them go only to the log.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Raised when configuration export menu item is clicked.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">Document command event args.</param>
        private void MenuIEConfiguration_Click(object sender, MenuItemClickEventArgs e)
        {
            // Declared outside the try so the catch can compare it with m_MainWindow.
            WizardWindow window = null;
            try
            {
                var panel = new ConfigExportNavigationPanel();

                var dataObject = new ConfigExportDataObject(Document);

                // The wizard owns dataObject; closing and cancel behaviour depend on its
                // CanCloseSilently flag.
                window = new DefaultWizardController(Application, dataObject)
                    .CreateWizardWindow(Resources.IEConfigExportTitle, panel);

                // The default file path is set after the window is created, so the wizard pages
                // read it only once they are shown.
                dataObject.IEConfigFilePath = @"c:\Temp\";

                // Unless the data object allows a silent close, the user must confirm with Yes;
                // any other answer cancels the close.
                window.Closing += (dummy, args1) =>
                {
                    if (!dataObject.CanCloseSilently)
                        if (TaskDialogs.GetTaskDialog(TaskDialogs.Data_CancelTask).Show() !=
                            Autodesk.Map.IM.Forms.WpfControls.DialogButton.Yes)
                            args1.Cancel = true;
                };

                // Add Keyboard Interop, to set focus on correct control
                ElementHost.EnableModelessKeyboardInterop(window);

                // Show is modeless, so this handler returns while the wizard stays open.
                window.Show();
            }
            catch (Exception ex)
            {
                // Suppress the window's Exit event.
                if (window == m_MainWindow)
                    m_MainWindow = null;

                // Joins the messages of the whole inner exception chain, one per line, so that
                // root causes are logged.
                string completeMessage = null;
                while (ex != null)
                {
                    completeMessage += ex.Message + Environment.NewLine;
                    ex = ex.InnerException;
                }

                logger.Error(completeMessage);
            }
        }

        /// <summary>
        /// Raised when configuration import menu item is clicked.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">Document command event args.</param>
        private void MenuIEConfigImport_Click(object sender, MenuItemClickEventArgs e)
        {
            // Mirrors the export handler but opens the import wizard.
            WizardWindow window = null;
            try
            {
                var panel = new ConfigImportNavigationPanel();

                var dataObject = new ConfigImportDataObject(Document);

                window = new DefaultWizardController(Application, dataObject)
                    .CreateWizardWindow(Resources.IEConfigImportTitle, panel);

                // The default path is set the same way as for export.
                dataObject.IEConfigFilePath = @"c:\Temp\";

                window.Closing += (dummy, args1) =>
                {
                    // Same confirmation rule as for export.
                    if (!dataObject.CanCloseSilently)
                        if (TaskDialogs.GetTaskDialog(TaskDialogs.Data_CancelTask).Show() !=
                            Autodesk.Map.IM.Forms.WpfControls.DialogButton.Yes)
                            args1.Cancel = true;
                };

                // Add Keyboard Interop, to set focus on correct control
                ElementHost.EnableModelessKeyboardInterop(window);

                window.Show();
            }
            catch (Exception ex)
            {
                // Suppress the window's Exit event.
                if (window == m_MainWindow)
                    m_MainWindow = null;

                // Same message flattening and logging as the export handler.
                string completeMessage = null;
                while (ex != null)
                {
                    completeMessage += ex.Message + Environment.NewLine;
                    ex = ex.InnerException;
                }

                logger.Error(completeMessage);
            }
        }
    }
}
