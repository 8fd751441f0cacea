using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Forms.Integration;

using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Forms.WpfControls.Wizard;

using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.InterlisImport.Properties;
using BELDERIX.IM.CH.InterlisImport.Structure.Wizard;

namespace BELDERIX.IM.CH.InterlisImport.Structure
{
    /// <summary>
    /// The CreateStructurePlugIn starts the wizard which imports an Ili file to create the Interlis structure
    /// of the document.
    /// </summary>
    public class CreateStructurePlugIn : DocumentPlugIn
    {
        /// <summary>
        /// The code of the data model which should be backfilled by this plug-in.
        /// </summary>
        public readonly static DMCodeNumber DataModelCode = new DMCodeNumber(2, 17, 1);

        /// <summary>
        /// Version 1.0.0 is the base structure which imports Ili models to the Ili base structure.
        /// </summary>
        public readonly static VersionNumber BaseStructureVersion = new VersionNumber(1, 0, 0);

        /// <summary>
        /// Version 1.0.1 is the Ili structure which also remembers which Ili files have been stored in the document.
        /// Previously, the Ili files were to be imported only once, with this version a file can be imported multiple
        /// times.
        /// </summary>
        public readonly static VersionNumber FilesSavedVersion = new VersionNumber(1, 0, 1);

        /// <summary>
        /// Version 1.0.2 is the complete structure. Besides the base Ili import functionality it provides additional
        /// workflows such as simplified index names or updating of structures..
        /// </summary>
        public readonly static VersionNumber InterlisStructureVersion = new VersionNumber(1, 0, 2);

        /// <summary>
        /// The wizard has only one instance per application. If structure import window is not <b>null</b>,
        /// it means that the wizard is running currently. Held as object, so that the class (whose version
        /// numbers the import classes read) loads where the WPF window type does not (Mono).
        /// </summary>
        private object structureImportWindow;

        /// <summary>
        /// Indicates to the Host application if this plugin will be available
        /// </summary>
        /// <returns></returns>
        public sealed override bool LicenseAvailable()
        {
            // retrieving product information associated with this assembly
            Assembly assembly = GetType().Assembly;
            // FirstOrDefault gives null when the assembly has no product attribute, and reading
            // Product then throws.
            string product = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;

            // retrieving product information
            string assemblyTitle = ProductManager.GetInstance().GetProductByName(product)?.Title;

            // The title may be null when the product manager has no product of that name; it is
            // passed on as is.
            return BELDERIX.IM.API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(
                assembly, assemblyTitle, Resources.genModulName, false, false);
        }

        /// <summary>
        /// Menu item for starting import from Interlis file
        /// </summary>
        public MenuItem MenuIliFile = new MenuItem();

        /// <summary>
        /// Adds the menu item for starting the import from Interlis file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnInitMenus(object sender, MenusEventArgs e)
        {
            // The base menus are set up first, also for the product that returns early below.
            base.OnInitMenus(sender, e);

            // Base structure (AutoCAD Map 3D!) has no menus to provide
            if (ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.Map3DOEM) return;

            Autodesk.Map.IM.Data.Version version = Document.Connection.Versions[DataModelCode];
            // Once the document holds the complete structure or a later one, the import menu is
            // not offered.
            if (version != null && version.VersionNumber.CompareTo(InterlisStructureVersion) >= 0) return;

            MenuItem menuFile = e.Menus[DocumentContextMenuType.DataManagement].MenuItems[NamedMenuItemType.MdManagement];

            MenuIliFile.Text = Resources.ImportStructureFromIli;
            // The handler is added on every menu initialisation of this plug-in instance, so a
            // repeated call adds another subscription.
            MenuIliFile.Click += MenuIliFile_Click;
            menuFile.MenuItems.Add(MenuIliFile);
        }

        /// <summary>
        /// This plug-in is only useful in databases with multi-table support, i.e. not in file geodatabases.
        /// </summary>
        public override bool IsPlugInAvailable
        {
            // The cast assumes the document connection is the provider's Connection type; any
            // other type throws here.
            get { return ((Connection)Document.Connection).EnterpriseMode; }
        }

        /// <summary>
        /// Handles wizard opening
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuIliFile_Click(object sender, MenuItemClickEventArgs e)
        {
            // Job-enabled documents are refused before any wizard object is built.
            if (Document.Connection.IsJobEnabled)
            {
                TaskDialogs.GetTaskDialog(TaskDialogs.Structure_DocumentIsJobEnabled).Show();
                return;
            }

            // if import window is not created yet, create/initialize new one.
            WizardWindow window = null;
            try
            {
                var navigatorPanel = new InterlisStructureNavigationPanel();
                var dataObject = new InterlisStructureDataObject(Document);

                var controller = new DefaultWizardController(Application, dataObject);
                window = controller.CreateWizardWindow(Resources.InterlisStructureImportTitle, navigatorPanel);
                // The wizard closes itself through the data object, so this must be set before any
                // page runs.
                dataObject.CloseWizard = window.Close;

                // Only the first window to be stored here is shown; a later click focuses the
                // running one and drops the window it just built.
                if (Interlocked.CompareExchange(ref structureImportWindow, window, null) != null)
                {
                    ((WizardWindow)structureImportWindow).Focus();
                    return;
                }
                // A navigation to the import page, while no import outcome exists yet, needs a
                // confirmation; any answer but Yes stops the navigation.
                controller.PreviewNavigated += (dummy, args) =>
                {
                    if (!dataObject.ImportFinished.HasValue && string.Equals(args.StateName, "ImportStructurePage", StringComparison.Ordinal))
                    {
                        if (TaskDialogs.GetTaskDialog(TaskDialogs.Structure_ConfirmImport).Show() != Autodesk.Map.IM.Forms.WpfControls.DialogButton.Yes)
                        {
                            args.Handled = true;
                        }
                    }
                };
                window.Closing += (dummy, args) =>
                {
                    if (dataObject.ConfirmClose)
                    {
                        // A null outcome means the import is still running, so closing asks the
                        // user whether to cancel it.
                        if (dataObject.ImportFinished == null) // Cancel while import is running
                        {
                            if (TaskDialogs.GetTaskDialog(TaskDialogs.Structure_CancelTask).Show() != Autodesk.Map.IM.Forms.WpfControls.DialogButton.Yes)
                            {
                                args.Cancel = true;
                            }
                        }
                        else   // Finish button pressed
                        {
                            // Finish button is disabled until the import has finished
                            if (!dataObject.ImportFinished.Value) args.Cancel = true;
                        }
                    }
                };
                window.Closed += (c, d) =>
                    {
                        // The slot is cleared on close so that the next click builds a new wizard.
                        structureImportWindow = null;
                        if (dataObject.ImportFinished != null) // on Finish clicked
                        {
                            // The meta tables are reloaded only when the import produced an
                            // outcome, so the document sees the new structure.
                            Document.Connection.LoadMetaTables(false);
                        }
                    };

                // Without this, keyboard input does not reach the WPF window when it is shown
                // modeless from the Windows Forms host.
                ElementHost.EnableModelessKeyboardInterop(window);
            }
            catch (Exception)
            {
                // The slot is released only if it holds the window of this call, so a running
                // wizard started elsewhere is kept.
                if (window == structureImportWindow)
                {
                    structureImportWindow = null;
                }
                throw;
            }

            // Show is reached only on the path where this call's window was stored in the slot.
            window.Show();
        }  // MenuIliFile_Click
    }
}
