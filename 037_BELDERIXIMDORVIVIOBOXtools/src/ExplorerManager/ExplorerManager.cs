/*
 * Adds a wizard entry to the Export and Import submenus of the database manager context menu, and
 * opens a modeless WPF wizard window when either entry is clicked. The constructor hooks
 * InitMenus, which places the two menu item fields unless the running product is
 * ApplicationImportExport. Each click builds a new WizardDataObject bound to the current document
 * and passes it, with the matching navigation panel, to DefaultWizardController. The wizard pages
 * set CanCloseSilently on that data object once their task succeeds, which lets the window close
 * without the cancel confirmation.
 */
using System.Linq;
using System.Windows;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Connection;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Forms.MessageBoxes;
using Autodesk.Map.IM.Forms.WpfControls;
using Autodesk.Map.IM.Forms.WpfControls.Navigation;
using Autodesk.Map.IM.Forms.WpfControls.Wizard;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using Autodesk.Map.IM.Config;

using Autodesk.Map.IM.Data.Access;
using Autodesk.Map.IM.Data.Jobs3;
using System.Windows.Forms.Integration;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ExplorerManager
{
    public class ExplorerManager : DocumentPlugIn
    {
        /// <summary>
        /// These are fields, so every InitMenus call works on the same two items instead of
        /// creating new ones.
        /// </summary>
        public MenuItem menuWizExporter = new MenuItem();
        public MenuItem menuWizImporter = new MenuItem();

        public ExplorerManager()
        {
            // register events
            this.InitMenus += new MenusEventHandler(ExplorerManager_InitMenus);
        }

        /// <summary>
        /// Looks up the product title by the name in the assembly's AssemblyProductAttribute, then
        /// asks the license manager to activate the module and returns its answer unchanged. If no
        /// product matches that name, product is null when it is passed on.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            System.Reflection.Assembly a = this.GetType().Assembly;
            var pn = a.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false).OfType<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;
            var product = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(pn)?.Title;

            return BELDERIX.IM.API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(a, product, Properties.Resources.genModulName, false, false);


        }

        void ExplorerManager_InitMenus(object sender, MenusEventArgs e)
        {
            // The wizard entries are added in every product except ApplicationImportExport.
            if (ProductInfo.CurrentlyRunning != Product.ApplicationImportExport)
            {
                Menu managerMenu = e.Menus.Item(DocumentContextMenuType.DatabaseManager);
                MenuItem exportMenu = managerMenu.MenuItems.Item(NamedMenuItemType.Export);
                MenuItem importMenu = managerMenu.MenuItems.Item(NamedMenuItemType.Import);

                menuWizExporter.Text = Properties.Resources.ExploererManagerWizardMenuTitle;
                // Each InitMenus call replaces the Click handler of the same field item.
                menuWizExporter.Click -= new MenuItemClickEventHandler(menuWizardExport_Click);
                menuWizExporter.Click += new MenuItemClickEventHandler(menuWizardExport_Click);
                exportMenu.MenuItems.Add(menuWizExporter);

                menuWizImporter.Text = Properties.Resources.ExploererManagerWizardMenuTitle;
                menuWizImporter.Click -= new MenuItemClickEventHandler(menuWizardImport_Click);
                menuWizImporter.Click += new MenuItemClickEventHandler(menuWizardImport_Click);
                importMenu.MenuItems.Add(menuWizImporter);
            }

        }

        void menuWizardExport_Click(object sender, MenuItemClickEventArgs e)
        {
            NavigationPanelExport navigation = new NavigationPanelExport();
            WizardDataObject data = new WizardDataObject(this.Document);
            // A new data object per click gives each open wizard window its own state.
            var window = new DefaultWizardController(Document.ApplicationObject, data).CreateWizardWindow(Properties.Resources.ExplorerManagerWizardTitle, navigation);
            // Until a page sets CanCloseSilently, closing asks for confirmation; any answer other
            // than Yes sets Cancel and keeps the window open.
            window.Closing += (dummy, args1) =>
            {
                if (!data.CanCloseSilently)
                {
                    if (System.Windows.MessageBox.Show(Properties.Resources.ConfirmCancelText, Properties.Resources.ExplorerManagerWizardTitle, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) != System.Windows.MessageBoxResult.Yes)
                        args1.Cancel = true;
                }
            };
            // The WPF window is shown modeless from a Windows Forms host, and keyboard input
            // reaches its controls only after this interop call.
            ElementHost.EnableModelessKeyboardInterop(window);
            window.Show();
        }

        void menuWizardImport_Click(object sender, MenuItemClickEventArgs e)
        {
            NavigationPanelImport navigation = new NavigationPanelImport();
            WizardDataObject data = new WizardDataObject(this.Document);
            // Same setup as the export handler, but with the import navigation panel in place of
            // the export one.
            var window = new DefaultWizardController(Document.ApplicationObject, data).CreateWizardWindow(Properties.Resources.ExplorerManagerWizardTitle, navigation);
            window.Closing += (dummy, args1) =>
            {
                if (!data.CanCloseSilently)
                {
                    if (System.Windows.MessageBox.Show(Properties.Resources.ConfirmCancelText, Properties.Resources.ExplorerManagerWizardTitle, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) != System.Windows.MessageBoxResult.Yes)
                        args1.Cancel = true;
                }
            };
            ElementHost.EnableModelessKeyboardInterop(window);

            window.Show();
        }


    }
}
