/*
 * Adds the VSA KEK 2020 import to a document, both as a map context-menu entry and as a named
 * command. The constructor wires the Load, Unload and InitMenus events. Load registers the command
 * with the command adapter and registry services, Unload removes it again, and InitMenus places
 * the menu item under an import submenu. The menu click and the registered command both end in
 * VSAKEKImport, which opens the import user control in the workflow explorer fly-in. A license
 * check through the assembly's product name gates the plug-in.
 */
using Autodesk.Map.IM.CommandRegistry.API;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Utilities.JobScheduler;
using Autodesk.Map.IM.Workflows;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.UI;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020
{
    /// <summary>
    /// VSA KEK 2020 Import Plug-In
    /// </summary>
    public class VSAKEKImportDocumentPlugIn : DocumentPlugIn
    {
        /// <summary>
        /// Command name used both when registering and when unregistering, so the two calls must
        /// keep using this same value.
        /// </summary>
        private static string VSAKEK2020IMPORTCOMMAND = "GB_IMPORTVSAKEK2020";
        private ILog logger;

        #region Constructors & UI Upkeep

        /// <summary>
        /// Constructor
        /// </summary>
        public VSAKEKImportDocumentPlugIn()
        {
            // Logger
            logger = log4net.LogManager.GetLogger(GetType());
            // Menus are built on InitMenus, independent of Load, so the menu entry is added even
            // when Load skips registering the command.
            InitMenus += VSAKEKImportDocumentPlugIn_InitMenus;

            Load += VSAKEKImportDocumentPlugIn_Load;
            Unload += VSAKEKImportDocumentPlugIn_Unload;
        }

        #region FRStateLicense

        public sealed override bool LicenseAvailable()
        {
            Assembly pluginAssembly = GetType().Assembly;
            // The product name comes from the assembly's AssemblyProductAttribute; its title,
            // looked up through the product manager, is passed with the module name to activate
            // the license.
            string productName = pluginAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(pluginAssembly, productTitle, Properties.Resources.genModulName, false, false);
        }

        #endregion FRStateLicense

        #endregion Constructors & UI Upkeep

        #region  Event Handlers

        /// <summary>
        /// Load operation, registers the import command unless the viewer is running
        /// </summary>
        private void VSAKEKImportDocumentPlugIn_Load(object sender, EventArgs e)
        {
            // In the viewer product the command is never registered, while the menu entry is still
            // added by InitMenus.
            if (ProductInfo.CurrentlyRunning == Product.Viewer)
            {
                return;
            }

            // Register the import command
            RegisterCommand();
        }

        void VSAKEKImportDocumentPlugIn_Unload(object sender, EventArgs e)
        {
            // Removes the command by the same name that RegisterCommand used.
            UnregisterCommand();
        }

        void VSAKEKImportDocumentPlugIn_InitMenus(object sender, MenusEventArgs e)
        {
            // Reuses the existing named import submenu of the map context menu when there is one,
            // so several plug-ins can share it.
            MenuItem menuItem = Document.ContextMenus[DocumentContextMenuType.Map].MenuItems[NamedMenuItemType.ImportMenu];
            if (menuItem == null)
            {
                // No import submenu exists yet, so one is created and added to the map context
                // menu before the item is placed in it.
                menuItem = CreateBelderixImportMenu();
            }

            menuItem.MenuItems.Add(CreateVSAKEKImportMenuItem());
        }

        private MenuItem CreateBelderixImportMenu()
        {
            // The returned item is already attached to the context menu, so the caller only has to
            // add children to it.
            MenuItem menuItem = new MenuItem("NORLAVAN_ImportMenu");
            menuItem.Text = Properties.Resources.DocContextMenuImportTitle;
            Document.ContextMenus[DocumentContextMenuType.Map].MenuItems.Add(menuItem);
            return menuItem;
        }

        private MenuItem CreateVSAKEKImportMenuItem()
        {
            MenuItem menuItem = new MenuItem()
            {
                Text = Properties.Resources.DocContextMenuVSAKEKImportTitle
            };
            menuItem.Click += VSAKEKImportMenuItem_Click;
            return menuItem;
        }

        private void RegisterCommand()
        {
            var commandRegistry = Document.ApplicationObject.Services.GetService(typeof(ICommandRegistry)) as ICommandRegistry;

            ICommandAdapter commandAdapter = Document.ApplicationObject.Services.GetService(typeof(ICommandAdapter)) as ICommandAdapter;
            // Registration happens only when both services are available; if either is missing,
            // nothing is registered and the import stays reachable only through the menu.
            if (commandAdapter != null && commandRegistry != null)
            {
                Guid menuItemGuid = new Guid("{D840684C-6D48-4CF6-84C7-3D632E8B92D6}");
                List<TBCommandAttribute> commands = new List<TBCommandAttribute>();
                TBCommandAttribute command;
                // The command uses the same name as both its identifier and its display text, is
                // flagged for the map, and is tied to a fixed GUID.
                command = new TBCommandAttribute(VSAKEK2020IMPORTCOMMAND, VSAKEK2020IMPORTCOMMAND, TBCommandFlags.Map, menuItemGuid.ToString());
                command.CommandExecute = new CommandExecute(VSAKEKImport);
                commands.Add(command);

                // The map and the registry each receive a delegate to VSAKEKImport, so both routes
                // start the same workflow.
                commandAdapter.AddCommandToMap(commands);

                // The registration is keyed by command name together with the document's name.
                commandRegistry.Register(VSAKEK2020IMPORTCOMMAND, Document.Name, new CommandExecute(VSAKEKImport));
            }
        }

        private void UnregisterCommand()
        {
            var commandRegistry = Document.ApplicationObject.Services.GetService(typeof(ICommandRegistry)) as ICommandRegistry;
           
            // The null-conditional call means a missing registry service simply skips
            // unregistering.
            commandRegistry?.Unregister(VSAKEK2020IMPORTCOMMAND);
        }

        #endregion

        private void VSAKEKImportMenuItem_Click(object sender, MenuItemClickEventArgs e)
        {
            // Menu clicks run the same entry point as the registered command, called without
            // arguments.
            VSAKEKImport();
        }

        /// <summary>
        /// VSAKEK Import Command Invoker
        /// </summary>
        /// <param name="args">Arguments</param>
        private void VSAKEKImport(params object[] args)
        {
            // Each call builds a fresh WorkflowSupport and user control, so every start of the
            // import opens a new instance of the workflow UI; the args passed by the command are
            // not read.
            WorkflowSupport workflowSupport = new WorkflowSupport(Document);

            var VSAKEK2020ImportUserControl = new VSAKEKImportUserControl(workflowSupport, logger);
            workflowSupport.WorkflowExplorerFlyIn.ShowControl(VSAKEK2020ImportUserControl);
            workflowSupport.WorkflowExplorerFlyIn.SetWorkflowTitle(Properties.Resources.VSAKEKImport_WorkflowTitle);
        }
    }
}
