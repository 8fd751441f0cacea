/*
 * Adds an Adaptricity export to an electric document, reachable both as a registered command and
 * as an item in the document's export context menu. On load the command is registered with the
 * host's command registry and command adapter, unless the running product is Map Inspector for
 * AutoCAD Electric; on unload it is unregistered from the registry. When the menus are set up, the
 * export parent menu is found or created and the single menu item is attached to it. Both paths
 * end in AdaptricityExport, which opens the export form in the workflow explorer fly-in.
 */
using Autodesk.Map.IM.CommandRegistry.API;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Workflows;

using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;

using log4net;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.CH.Electric.DocumentPlugins
{
    /// <summary>
    /// This module is intended for use in electric DM environment
    /// </summary>
    public class ElectricDocumentPlugIn : DocumentPlugIn
    {
        #region Logger

        /// <summary>
        /// Created per runtime type in the constructor; used to log the admin preview refusal.
        /// </summary>
        private ILog logger;

        #endregion

        #region Commands

        /// <summary>
        /// Used as the command name, its display name and its registry key, so registering and
        /// unregistering must use this same value.
        /// </summary>
        private const string EXPORTCOMMAND = "EL_EXPORTADAPTRICITY";

        #endregion

        /// <summary>
        /// One instance for the plugin's lifetime; every InitMenus call configures it again and
        /// adds it to the parent menu.
        /// </summary>
        MenuItem adaptricityExportMenuItem = new MenuItem();
       
        public ElectricDocumentPlugIn()
        {
            logger = LogManager.GetLogger(GetType());
                       
            // Load registers the command and Unload removes it; InitMenus builds the context menu
            // item on its own.
            InitMenus += new Autodesk.Map.IM.Forms.Events.MenusEventHandler(ElectricDocumentPlugIn_InitMenus);
            Load += new EventHandler(ElectricDocumentPlugIn_Load);
            Unload += new EventHandler(ElectricDocumentPlugIn_Unload);
        }

        /// <summary>
        /// Gets if the license is available for this document plugin;
        /// </summary>
        public override sealed bool LicenseAvailable()
        {
            Assembly callingAssembly = GetType().Assembly;
            // The product name comes from the assembly's AssemblyProductAttribute; the title is
            // null when the product manager does not know that name.
            var productName = callingAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            // This is a Membership plugin, and therefore using the V4 License system.
            bool activationResult = LicenseManager.GetInstance()
                .ActivateLicenseV4(callingAssembly, productTitle, BELDERIX.IM.CH.Electric.Properties.Resources.genModulName, true, true);

            return activationResult;
        }

        /// <summary>
        /// Load event of the document. Activates the module.
        /// </summary>
        private void ElectricDocumentPlugIn_Load(object sender, EventArgs e)
        {
            // In this product the command is not registered, although Unload still calls
            // UnregisterCommand.
            if (ProductInfo.CurrentlyRunning == Product.AutodeskMapInspectorForAutoCADElectric)
                return;

            RegisterCommand();            
        }

        private void ElectricDocumentPlugIn_Unload(object sender, EventArgs e)
        {
            UnregisterCommand();
        }

        private void RegisterCommand()
        {
            // Lookups use "as", so a service that is missing or of another type becomes null
            // rather than throwing.
            ICommandRegistry commandRegistry = Document.ApplicationObject.Services.GetService(typeof(ICommandRegistry)) as ICommandRegistry;
            ICommandAdapter adapter = Document.ApplicationObject.Services.GetService(typeof(ICommandAdapter)) as ICommandAdapter;

            // Both services are required; if either is missing, nothing is registered and no
            // message is given.
            if (adapter != null && commandRegistry != null)
            {
                // Fixed identifier, passed as a string to the command attribute.
                var guid = new Guid("{A13F7F1F-B51F-4B49-BB1D-96E87773A00A}");

                IList<TBCommandAttribute> commands = new List<TBCommandAttribute>();

                TBCommandAttribute commandAttr = new Autodesk.Map.IM.CommandRegistry.API.TBCommandAttribute(EXPORTCOMMAND, EXPORTCOMMAND,
                    TBCommandFlags.COMMAND, guid.ToString());
                // The same export method serves the map command, the registry entry and the menu
                // click.
                commandAttr.CommandExecute = AdaptricityExport;

                commands.Add(commandAttr);
                adapter.AddCommandToMap(commands);

                // The registry entry is tied to this document's name.
                commandRegistry.Register(EXPORTCOMMAND, Document.Name, new CommandExecute(AdaptricityExport));
            }
        }

        private void UnregisterCommand()
        {
            ICommandRegistry commandRegistry = Document.ApplicationObject.Services.GetService(typeof(ICommandRegistry)) as ICommandRegistry;

            if (commandRegistry != null)
            {
                // Only the registry entry is removed here; the adapter is not called.
                commandRegistry.Unregister(EXPORTCOMMAND);
            }
        }
        /// <summary>
        /// InitMenus event of the document. Initializes menuitems, context menus for the module.
        /// </summary>
        private void ElectricDocumentPlugIn_InitMenus(object sender, Autodesk.Map.IM.Forms.Events.MenusEventArgs e)
        {
            /* default belderix export parent menu */
            MenuItem defaultDocumentContextExportParentMenu = Document.ContextMenus[DocumentContextMenuType.BELDERIX_EXPORT_MAPINFO_OBJECTS].MenuItems[NamedMenuItemType.EXPORT_TO_FILE];
            // If the host has not already supplied an export parent menu, one is created and added
            // to the context menu, so the item always has a parent.
            if (defaultDocumentContextExportParentMenu == null)
            {
                defaultDocumentContextExportParentMenu = CreateBelderixExportMenu();
            }

            // The item is set up before it is attached to the parent.
            CreateAdaptricityExportMenuItem();
            defaultDocumentContextExportParentMenu.MenuItems.Add(adaptricityExportMenuItem);
        }

        /// <summary>
        /// Event handles the Adaptricity Export Tool 
        /// </summary>
        private void AdaptricityExportMenuItem_Click(object sender, MenuItemClickEventArgs e)
        {
            // In admin preview the export is refused: the user sees a message, a warning is
            // logged, and nothing runs.
            if (Document.IsAdminPreview)
            {
                Application.MessageBox(BELDERIX.IM.CH.Electric.Properties.Resources.norlavan21005msg, BELDERIX.IM.CH.Electric.Properties.Resources.genModulName);
                logger.Warn(BELDERIX.IM.CH.Electric.Properties.Resources.norlavan21005msg);
                return;
            }

            AdaptricityExport();
        }

        private void CreateAdaptricityExportMenuItem()
        {
            adaptricityExportMenuItem.Text = BELDERIX.IM.CH.Electric.Properties.Resources.DocContextMenuAdaptricityExportItemTitle;
            // Removing the handler before adding it keeps exactly one Click handler, even when
            // InitMenus runs more than once on the same item.
            adaptricityExportMenuItem.Click -= AdaptricityExportMenuItem_Click;
            adaptricityExportMenuItem.Click += AdaptricityExportMenuItem_Click;
        }

        private MenuItem CreateBelderixExportMenu()
        {
            // Internal menu name; the visible text is set on the next line.
            MenuItem newBelderixExportParentMenu = new MenuItem("NORLAVAN_ExportMenu");
            newBelderixExportParentMenu.Text = BELDERIX.IM.CH.Electric.Properties.Resources.DocContextMenuBelderixExportTitle;

            Document.ContextMenus[DocumentContextMenuType.BELDERIX_EXPORT_MAPINFO_OBJECTS].MenuItems.Add(newBelderixExportParentMenu);

            return newBelderixExportParentMenu;
        }

        /// <summary>
        /// The params array lets this method serve as the command delegate and also be called with
        /// no arguments from the menu handler; the arguments are not used.
        /// </summary>
        private void AdaptricityExport(params object[] args)
        {
            var wf = new WorkflowSupport(Document);
            var view = new Exports.Adaptricity.UI.ExportForm(wf);

            // The form is shown in the workflow explorer fly-in, under the module name as title.
            wf.WorkflowExplorerFlyIn.ShowControl(view);
            wf.WorkflowExplorerFlyIn.SetWorkflowTitle(BELDERIX.IM.CH.Electric.Properties.Resources.genModulName);
        }

    }
}
