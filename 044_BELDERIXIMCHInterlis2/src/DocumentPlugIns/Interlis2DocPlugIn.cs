using System;
using System.Collections.Generic;
using Autodesk.Map.IM.CommandRegistry.API;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Forms.Utilities;
using Autodesk.Map.IM.Workflows;
using BELDERIX.IM.CH.Interlis2.Properties;
using BELDERIX.IM.CH.Interlis2.UI;
using log4net;

namespace BELDERIX.IM.CH.Interlis2.DocumentPlugIns
{
    /// <summary>
    /// Class to create the Interlis2 export functionality within M4D.
    /// </summary>
    public partial class Interlis2DocPlugIn: DocumentPlugIn
    {
        private ILog logger;
        private readonly MenuItem interlis2ExportMenuItem = new MenuItem();

        /// <summary>
        /// Initializes a new instance of the <see cref="Interlis2DocPlugIn"/> class.
        /// </summary>
        public Interlis2DocPlugIn()
        {
            logger = LogManager.GetLogger(GetType());
            InitMenus += Interlis2DocPlugIn_InitMenus;
            Load += Interlis2DocPlugIn_Load;
            Unload += Interlis2DocPlugIn_Unload;
        }

        /// <summary>
        /// Return whether user has license rights or not
        /// </summary>
        /// <returns>true or false</returns>
        public override bool LicenseAvailable()
        {
            return true;
        }

        private void Interlis2DocPlugIn_Load(object sender, EventArgs e)
        {
            // Nothing is registered in the administration product, so the command exists only in
            // the user product.
            if (ProductInfo.CurrentlyRunning == Product.Admin)
            {
                return;
            }
            
            RegisterCommand();
        }

        private void Interlis2DocPlugIn_Unload(object sender, EventArgs e)
        {
            UnregisterCommand();
        }
        
        private void RegisterCommand()
        {
            ICommandRegistry commandRegistry = Document.Application.Services.GetService(typeof (ICommandRegistry)) as ICommandRegistry;
            ICommandAdapter adapter = Document.Application.Services.GetService(typeof (ICommandAdapter)) as ICommandAdapter;
            if (adapter != null && commandRegistry != null)
            {
                var guid = new Guid("{71044862-1A68-48E2-9534-F93DF40C294D}");
                IList<TBCommandAttribute> commandAttributeList = new List<TBCommandAttribute>();
                // The same command name is used for the map command and for the registry, so both
                // must change together.
                var commandAttribute = new TBCommandAttribute("GB_EXPORTINTERLIS2DATA", "GB_EXPORTINTERLIS2DATA", TBCommandFlags.POST_LAYOUT_CLOSE_COMMAND, guid.ToString());
                commandAttribute.CommandExecute = Interlis2Export;
                commandAttributeList.Add(commandAttribute);
                adapter.AddCommandToMap(commandAttributeList);

                commandRegistry.Register("GB_EXPORTINTERLIS2DATA", Document.Name, Interlis2Export);
            }
        }

        private void UnregisterCommand()
        {
            ICommandRegistry commandRegistry = Document.Application.Services.GetService(typeof (ICommandRegistry)) as ICommandRegistry;
            if (commandRegistry != null)
            {
                commandRegistry.Unregister("GB_EXPORTINTERLIS2DATA");
            }
        }

        #region DocumentPlugIn members

        /// <summary>
        /// Handles the InitMenus event of the Interlis2DocPlugIn.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Occours when DocumentPlugIn must integrate his menupoints.
        /// </para>
        /// </remarks>
        /// <param name="sender">The source of the event. Type <see cref="Object"/>.</param>
        /// <param name="e">
        /// Instance containing the event data. Type <see cref="MenusEventArgs"/>.
        /// </param>
        private void Interlis2DocPlugIn_InitMenus(object sender, MenusEventArgs e)
        {
            MenuItem exportSubMenu = Document.ContextMenus
                .Item(DocumentContextMenuType.SelectionTool)
                .MenuItems
                .Item(NamedMenuItemType.Export);

            // If the selection menu has no Export submenu, a custom export menu is added to it.
            if (exportSubMenu == null) //Guard when export menu item isn't available
            {
                exportSubMenu = CreateBelderixExportMenu();
            }
            
            //create export menu
            CreateInterlis2ExportMenuItem();
            // The same menu item is reused, and its Click handler stays attached only once each
            // time InitMenus runs.
            exportSubMenu.MenuItems.Add(interlis2ExportMenuItem);
        }

        private void Interlis2ExportMenuItem_Click(object sender, MenuItemClickEventArgs e)
        {
            // Export is refused in admin preview, with a message to the user and a log warning.
            if (Document.IsAdminPreview)
            {
                Application
                    .MessageBox(Resources.norlavan21005msg,
                    Resources.genModulName);
                logger.Warn(Resources.norlavan21005msg);
                return;
            }

            Interlis2Export();
        }

        private void CreateInterlis2ExportMenuItem()
        {
            interlis2ExportMenuItem.Text = Resources.DocContextMenuExportItemTitle;
            interlis2ExportMenuItem.Click -= Interlis2ExportMenuItem_Click;
            interlis2ExportMenuItem.Click += Interlis2ExportMenuItem_Click;
        }

        private MenuItem CreateBelderixExportMenu()
        {
            var exportSubMenu = new MenuItem("NORLAVAN_ExportMenu");
            exportSubMenu.Text = Resources.DocContextMenuBelderixExportTitle;
            Document.ContextMenus
                .Item(DocumentContextMenuType.SelectionTool)
                .MenuItems.Add(exportSubMenu);
            return exportSubMenu;
        }
        #endregion DocumentPlugIn members

        #region private EventHandler

        /// <summary>
        /// Create instance of ExportForm and shows it within the WorkflowExplorer
        /// </summary>
        private void Interlis2Export(params object[] args)
        {
            // Stops without opening the form when the privilege check fails.
            if (!CheckIliTablesPrivileges())
            {
                return;
            }

            var workflowSupport = new WorkflowSupport(Document);
            var exportForm = new ExportForm(workflowSupport);
            workflowSupport.WorkflowExplorerFlyIn.ShowControl(exportForm);
            workflowSupport.WorkflowExplorerFlyIn.SetWorkflowTitle(Resources.genModulName);
        }

        #endregion private EventHandler
    }
}
