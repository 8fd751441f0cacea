/*
 * Adds Interlis import wizards to an Industry Modelling document, choosing which ones by whether
 * the connected document has the intermediate data model at a high enough version. Load registers
 * commands with the command registry and toolbar, InitMenus adds matching context-menu entries,
 * and Unload unregisters the commands. All three read IsIntermediateDocument to pick their branch.
 * Each wizard entry point first checks its own preconditions. It then builds an
 * InterlisDataImportDataObject whose two flags choose between importing into the intermediate
 * document, moving to the final one, or both, and shows a modeless wizard window that asks before
 * closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELDERIX.IM.CH.InterlisImport.Data.Wizard;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.CH.InterlisImport.Structure.Wizard;
using Autodesk.Map.IM.Forms.WpfControls.Wizard;
using System.Windows;
using System.Windows.Forms.Integration;
using System.ComponentModel;
using Autodesk.Map.IM.OracleDataImport;
using BELDERIX.IM.CH.InterlisImport.Structure;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Data;
using TaskDialogsResult = Autodesk.Map.IM.Forms.WpfControls.DialogButton;

namespace BELDERIX.IM.CH.InterlisImport
{
    /// <summary>
    /// An ImportInterlis PlugIn for Industry Modelling 
    /// </summary>
	public class ImportInterlisPlugIn : DocumentPlugIn
	{
		// Version-number of the required import-structure
		internal static readonly string INTERMEDIATE_DM_CODE = "2.17.1";
        /// <summary>
        /// One menu item per wizard, kept for the plug-in's lifetime. InitMenus fills in only the
        /// ones that fit the document kind: the Itf2Intermediate item for an intermediate document,
        /// the other two otherwise.
        /// </summary>
        public MenuItem menuItf2FinalWizard = new MenuItem();
        public MenuItem menuIntermediate2FinalWizard = new MenuItem();
        public MenuItem menuItf2IntermediateWizard = new MenuItem();
        /// <summary>
        /// Constructor for the plugin for importing an interlis-file
        /// </summary>
        public ImportInterlisPlugIn()
        {
            // The host raises these events; the handlers below do all registration work, so the
            // constructor itself touches no document state.
            Load += new System.EventHandler(ImportInterlisPlugIn_Load);
            Unload += new System.EventHandler(ImportInterlisPlugIn_Unload);
            InitMenus += new MenusEventHandler(ImportInterlisPlugIn_InitMenus);
        }

        #region DocumentPlugIn Members

        /// <summary>
        /// Reads the AssemblyProductAttribute of this assembly and looks up a product with that
        /// name. It uses the product's Title as the module name, which is null when no product is
        /// found, and returns whatever the license manager's activation call returns.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            System.Reflection.Assembly thisAssembly = this.GetType().Assembly;
            string productName = thisAssembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false).Cast<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;
            BELDERIX.API.Core.Products.ProductManager productManager = BELDERIX.API.Core.Products.ProductManager.GetInstance();
            var product = productManager.GetProductByName(productName);
            string productModuleName = product?.Title;

            BELDERIX.IM.API.Licensing.LicenseManager licenseManager = BELDERIX.IM.API.Licensing.LicenseManager.GetInstance();
            return licenseManager.ActivateLicenseV4(thisAssembly, productModuleName, Properties.Resources.genModulName, false, false);
        }

        /// <summary>
        /// Setup this plugin
        /// </summary>
        private void ImportInterlisPlugIn_Load(object sender, EventArgs e)
        {
            // Registers this assembly as a provider of feature items for the document's
            // connection.
            Autodesk.Map.IM.Modules.Common.API.FeatureItem.RegisterFeatureItemProviderAssembly(Document.Connection, this.GetType().Assembly);

            // The command adapter puts commands on the toolbar map, while the command registry
            // binds command names to handlers for this document.
            var icmd = this.Document.ApplicationObject.Services.GetService(typeof(Autodesk.Map.IM.CommandRegistry.API.ICommandAdapter)) as Autodesk.Map.IM.CommandRegistry.API.ICommandAdapter;
            var globalCmd = this.Document.ApplicationObject.Services.GetService(typeof(Autodesk.Map.IM.CommandRegistry.API.ICommandRegistry)) as Autodesk.Map.IM.CommandRegistry.API.ICommandRegistry;

            // Without the command adapter service, no command is registered at all.
            if (icmd != null)
            {
                Guid guid = new Guid("{c277673f-6741-4619-a9b2-992b72c1ed82}");
                var addToToolbar = new List<Autodesk.Map.IM.CommandRegistry.API.TBCommandAttribute>();

                Autodesk.Map.IM.CommandRegistry.API.TBCommandAttribute cmAttribute = new Autodesk.Map.IM.CommandRegistry.API.TBCommandAttribute("AC_IMPORTINTERLISDATA", "AC_IMPORTINTERLISDATA", Autodesk.Map.IM.CommandRegistry.API.TBCommandFlags.AllowWhileMoverRunning, guid.ToString());
                // The full wizard is the default handler; the intermediate branch below replaces
                // it before the attribute is used.
                cmAttribute.CommandExecute = new Autodesk.Map.IM.CommandRegistry.API.CommandExecute(this.Itf2FinalWizard);
                                
                // An intermediate document gets only the Itf-to-intermediate command under the
                // name AC_IMPORTINTERLISDATA.
                if (IsIntermediateDocument)
                {
                    cmAttribute.CommandExecute = new Autodesk.Map.IM.CommandRegistry.API.CommandExecute(this.Itf2IntermediateWizard);
                    addToToolbar.Add(cmAttribute);
                    icmd.AddCommandToMap(addToToolbar);
                    globalCmd.Register("AC_IMPORTINTERLISDATA", this.Document.Name, this.Itf2IntermediateWizard);
                }
                else
                {
                    // A final document registers the TB-prefixed names for both wizards, and the
                    // AC_ names again below.
                    globalCmd.Register("TBIMPORTINTERLISDATA", this.Document.Name, this.Itf2FinalWizard);
                    globalCmd.Register("TBCOMPLETEIMPORTINTERLISDATA", this.Document.Name, this.Intermediate2FinalWizard);
                    if (icmd != null)
                    {
                        Guid guidComplete = new Guid("{77a245e3-0df2-4612-a31a-aa78910f55e0}");
                        Autodesk.Map.IM.CommandRegistry.API.TBCommandAttribute cmCompleteAttribute = new Autodesk.Map.IM.CommandRegistry.API.TBCommandAttribute("AC_IMPORTINTERLISDATA_COMPLETE", "AC_IMPORTINTERLISDATA_COMPLETE", Autodesk.Map.IM.CommandRegistry.API.TBCommandFlags.AllowWhileMoverRunning, guidComplete.ToString());
                        cmCompleteAttribute.CommandExecute = new Autodesk.Map.IM.CommandRegistry.API.CommandExecute(this.Intermediate2FinalWizard);

                        // Both attributes go into the same list, so one AddCommandToMap call
                        // places the import and the complete command together.
                        addToToolbar.Add(cmAttribute);
                        addToToolbar.Add(cmCompleteAttribute);

                        icmd.AddCommandToMap(addToToolbar);
                        globalCmd.Register("AC_IMPORTINTERLISDATA", this.Document.Name, this.Itf2FinalWizard);
                        globalCmd.Register("AC_IMPORTINTERLISDATA_COMPLETE", this.Document.Name, this.Intermediate2FinalWizard);
                    }
                }
            }
        }
        /// <summary>
        /// Clean up this plugin
        /// </summary>
        private void ImportInterlisPlugIn_Unload(object sender, EventArgs e)
        {
            // Unlike Load, Unload throws when the command registry service is missing.
            var globalCmd = this.Document.ApplicationObject.Services.GetService(typeof(Autodesk.Map.IM.CommandRegistry.API.ICommandRegistry)) as Autodesk.Map.IM.CommandRegistry.API.ICommandRegistry;
            if (globalCmd == null)
                throw new InvalidOperationException("No CommandRegistry service found");

            // Follows the same branch as Load, so the AC_ names unregistered here match the ones
            // Load registered for this document kind.
            if (IsIntermediateDocument)
            {
                globalCmd.Unregister("AC_IMPORTINTERLISDATA");
            }
            else
            {
                globalCmd.Unregister("AC_IMPORTINTERLISDATA");
                globalCmd.Unregister("AC_IMPORTINTERLISDATA_COMPLETE");
            }
        }

        /// <summary>
        /// Disable the menus, when the document is an AdminPreview
        /// </summary>
        private void ImportInterlisPlugIn_InitMenus(object sender, MenusEventArgs e)
        {
            // When the running product is Bridge, no menu entries are added.
            if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning != Autodesk.Map.IM.Config.Product.BRIDGE)
            {
                // Add menus
                MenuItem importMenu = e.Menus[DocumentContextMenuType.Document].MenuItems[0];
                // Entries go under the first item of the document context menu.
                if (IsIntermediateDocument)
                {
                    menuItf2IntermediateWizard.Text = Properties.Resources.Itf2IntermediateWizardMenuText;
                    menuItf2IntermediateWizard.Click += new MenuItemClickEventHandler(menuItf2IntermediateWizard_Click);
                    
                    // A separator is added only when the submenu already has entries, so an empty
                    // submenu does not start with a separator.
                    if (importMenu.MenuItems.Count > 0)
                    {
                        importMenu.MenuItems.Add(new MenuItem() { Text = "-" });
                    }
                    importMenu.MenuItems.Add(this.menuItf2IntermediateWizard);
                }
                else
                {
                    menuItf2FinalWizard.Text = Properties.Resources.Itf2FinalWizardMenuText;
                    menuItf2FinalWizard.Click += new MenuItemClickEventHandler(menuItf2FinalWizard_Click);
                    if (importMenu.MenuItems.Count > 0)
                    {
                        importMenu.MenuItems.Add(new MenuItem() { Text = "-" });
                    }
                    importMenu.MenuItems.Add(this.menuItf2FinalWizard);
                    
                    // The second entry follows the first with no separator between them.
                    menuIntermediate2FinalWizard.Text = Properties.Resources.Intermediate2FinalWizardMenuText;
                    menuIntermediate2FinalWizard.Click += new MenuItemClickEventHandler(menuIntermediate2FinalWizard_Click);
                    importMenu.MenuItems.Add(this.menuIntermediate2FinalWizard);
                }
            }
        }


        /// <summary>
        /// Event Handler for menu 'Itf2FinalWizard'. Forwards call to Itf2FinalWizard.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItf2FinalWizard_Click(object sender, MenuItemClickEventArgs e)
        {
            // An admin preview document gets a message instead of the wizard; the other two menu
            // handlers have the same guard.
            if (Document.IsAdminPreview)
            {
                Application.MessageBox(Properties.Resources.NoRealFunctionForAdminPreview);
                return;
            }
            Itf2FinalWizard();
        }
        /// <summary>
        /// Event Handler for menu 'Itf2IntermediateWizard'. Forwards call to Itf2IntermediateWizard.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItf2IntermediateWizard_Click(object sender, MenuItemClickEventArgs e)
        {
            if (Document.IsAdminPreview)
            {
                Application.MessageBox(Properties.Resources.NoRealFunctionForAdminPreview);
                return;
            }
            Itf2IntermediateWizard();
        }

        /// <summary>
        /// Event Handler for menu 'Intermediate2FinalWizard'. Forwards call to Intermediate2FinalWizard.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuIntermediate2FinalWizard_Click(object sender, MenuItemClickEventArgs e)
        {
            if (Document.IsAdminPreview)
            {
                Application.MessageBox(Properties.Resources.NoRealFunctionForAdminPreview);
                return;
            }
            Intermediate2FinalWizard();
        }

        /// <summary>
        /// Start Wizard for InterlisImport
        /// </summary>
        /// <param name="args"></param>
        private void Itf2FinalWizard(params object[] args)
        {
            string errorText;
            // The full import needs a migration manager for this connection; if one cannot be
            // created, errorText explains why and the wizard is not shown.
            if (!MigrationManager.CanBeInstantiated(Document.Connection, out errorText))
            {
                Application.MessageBox(errorText, Properties.Resources.TitleError);
                return;
            }

            // The data object is shared by the wizard controller and the closing handler below, so
            // the handler sees the state the wizard pages leave in it.
            var startNode = new ITF2FinalNavigationPanel();
            var importDataObject = new InterlisDataImportDataObject(Document);
            var controller = new DefaultWizardController(Application, importDataObject);
            Window wizardWindow = (Window)controller.CreateWizardWindow(Properties.Resources.InterlisDataImportTitle, startNode);

            // Both flags true means the file goes into the intermediate document first and is then
            // moved to the final one.
            importDataObject.PerformImportIntoIntermediateDocument = true;
            importDataObject.PerformTB2TB = true;
            // While CanCloseSilently is false, closing asks for confirmation; any answer other
            // than Yes cancels the close and keeps the wizard open.
            wizardWindow.Closing +=
                    (dummy, closingArgs) =>
                    {
                        if (!importDataObject.CanCloseSilently)
                        {
                            if (Properties.TaskDialogs.GetTaskDialog(Properties.TaskDialogs.Data_CancelTask).Show() != TaskDialogsResult.Yes)
                                closingArgs.Cancel = true;
                        }
                    };
            // Lets the WPF window receive keyboard input while it is shown modelessly from a
            // Windows Forms host.
            ElementHost.EnableModelessKeyboardInterop(wizardWindow);
            // Show is modeless, so this method returns while the wizard is still running.
            wizardWindow.Show();
        }

        /// <summary>
        /// Start Wizard for InterlisImport (with only 2 windows and no move from intermediate to final)
        /// </summary>
        /// <param name="args"></param>
        private void Itf2IntermediateWizard(params object[] args)
        {
            string errorTitle;
            // Before anything is created, the schema must have the required privileges on the ILI
            // tables; errorTitle is put into the InterlisCouldNotStart message.
            if (!CheckILITablesPrivileges(Document.Connection, out errorTitle))
            {
                Application.MessageBox(String.Format(Properties.Resources.InterlisCouldNotStart, errorTitle), Properties.Resources.TitleError);
                return;
            }

            // Job-enabled documents are refused for this wizard, and only a task dialog is shown.
            if (Document.Connection.IsJobEnabled)
            {
                Properties.TaskDialogs.GetTaskDialog(Properties.TaskDialogs.Data_IntermediateDocumentIsJobEnabled).Show();
                return;
            }

            var startNode = new ITF2IntermediateNavigationPanel();
            var importDataObject = new InterlisDataImportDataObject(Document);
            var controller = new DefaultWizardController(Application, importDataObject);
            Window wizardWindow = (Window)controller.CreateWizardWindow(Properties.Resources.InterlisDataImportTitle, startNode);

            importDataObject.PerformImportIntoIntermediateDocument = true;
            // PerformTB2TB is false, so the data stays in the intermediate document.
            importDataObject.PerformTB2TB = false;
            // The target is this document itself, looked up by name among the TBSys connection's
            // documents.
            importDataObject.IntermediateDocument = Document.Connection.TBSysConnection.Documents[Document.Name];

            wizardWindow.Closing +=
                    (dummy, closingArgs) =>
                    {
                        if (!importDataObject.CanCloseSilently)
                        {
                            if (Properties.TaskDialogs.GetTaskDialog(Properties.TaskDialogs.Data_CancelTask).Show() != TaskDialogsResult.Yes)
                                closingArgs.Cancel = true;
                        }
                    };
            ElementHost.EnableModelessKeyboardInterop(wizardWindow);
            wizardWindow.Show();
        }

        /// <summary>
        /// Start Wizard for InterlisDataImport (only moving from intermediate to final document)
        /// </summary>
        /// <param name="args"></param>
        private void Intermediate2FinalWizard(params object[] args)
        {
            string errorText;
            // Same migration-manager precondition as Itf2FinalWizard, because this wizard also
            // moves data to the final document.
            if (!MigrationManager.CanBeInstantiated(Document.Connection, out errorText))
            {
                Application.MessageBox(errorText, Properties.Resources.TitleError);
                return;
            }
            var startNode = new Intermediate2FinalNavigationPanel();
            var importDataObject = new InterlisDataImportDataObject(Document);
            var controller = new DefaultWizardController(Application, importDataObject);
            Window wizardWindow = (Window)controller.CreateWizardWindow(Properties.Resources.InterlisDataImportTitle, startNode);

            // Only the move from the intermediate to the final document is performed; no file is
            // imported.
            importDataObject.PerformImportIntoIntermediateDocument = false;
            importDataObject.PerformTB2TB = true;
            wizardWindow.Closing +=
                    (dummy, closingArgs) =>
                    {
                        if (!importDataObject.CanCloseSilently)
                        {
                            if (Properties.TaskDialogs.GetTaskDialog(Properties.TaskDialogs.Data_CancelTask).Show() != TaskDialogsResult.Yes)
                                closingArgs.Cancel = true;
                        }
                    };
            ElementHost.EnableModelessKeyboardInterop(wizardWindow);
            wizardWindow.Show();
        }

        /// <summary>
        /// Check, if Document has right version for InterlisImport
        /// </summary>

        private bool IsIntermediateDocument
        {
            get
            {
                // The required data model code comes from INTERMEDIATE_DM_CODE.
                var intermediateDMCode = new DMCodeNumber(INTERMEDIATE_DM_CODE);

                // A document without that data model code is never treated as intermediate.
                if (!Document.Connection.DataModelCodes.ContainsKey(intermediateDMCode))
                {
                    return false;
                }
                var structureVersion = Structure.CreateStructurePlugIn.InterlisStructureVersion;
                // Returns true when the installed version is equal to or newer than the structure
                // version that CreateStructurePlugIn expects; for equal versions CompareTo gives
                // 0, so the result is true.
                if (Document.Connection.Versions[intermediateDMCode].VersionNumber.CompareTo(Structure.CreateStructurePlugIn.InterlisStructureVersion) >= 0)
                {
                    return true;
                }
                return false;
            }
        }

        public override bool IsPlugInAvailable
        {
            get
            {
                // The plug-in is offered only for connections in enterprise mode.
                return Document.Connection.EnterpriseMode;
            }
        }

        #endregion DocumentPlugIn Members

        /// <summary>
        /// Check, if activ Oracle-Schema has Privileges for needed ILI-Tables
        /// </summary>
        internal static bool CheckILITablesPrivileges(Autodesk.Map.IM.Data.Provider.Connection connection, out string errorMessage)
        {
            // A null connection is rejected before any table is built.
            if (connection == null)
                throw new ArgumentNullException("connection");
            // Checks three tables in order and returns false at the first one that fails, with
            // errorMessage set by that check. ILI_IMPORT and ILI_IMPORT_ERRORS need insert, update
            // and delete rights.
            var iliImportTable = new DBTable(connection, "ILI_IMPORT");
            if (!iliImportTable.IsDatabaseOperationAllowed(new Autodesk.Map.IM.Data.PrivilegeType[] { 
                Autodesk.Map.IM.Data.PrivilegeType.Insert,
                Autodesk.Map.IM.Data.PrivilegeType.Update,
                Autodesk.Map.IM.Data.PrivilegeType.Delete}, out errorMessage))
            {
                return false;
            }
            var iliErrorTable = new DBTable(connection, "ILI_IMPORT_ERRORS");
            if (!iliErrorTable.IsDatabaseOperationAllowed(new Autodesk.Map.IM.Data.PrivilegeType[] { 
                Autodesk.Map.IM.Data.PrivilegeType.Insert,
                Autodesk.Map.IM.Data.PrivilegeType.Update,
                Autodesk.Map.IM.Data.PrivilegeType.Delete}, out errorMessage))
            {
                return false;
            }
            // For ILI_Files only insert rights are checked.
            var iliFilesTable = new DBTable(connection, "ILI_Files");
            if (!iliFilesTable.IsDatabaseOperationAllowed(new Autodesk.Map.IM.Data.PrivilegeType[] { 
                Autodesk.Map.IM.Data.PrivilegeType.Insert 
               }, 
                out errorMessage))
            {
                return false;
            }

            // On success, errorMessage holds whatever the last check set.
            return true;
        }
        
   }
}
