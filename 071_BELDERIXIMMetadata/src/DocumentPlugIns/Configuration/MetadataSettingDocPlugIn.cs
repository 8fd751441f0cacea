/*
 * Adds a metadata-settings wizard entry to the Export and Import submenus of the feature context
 * menu, and opens a modeless WPF wizard when either entry is clicked. Each click builds a new
 * WizardDataObject over the current document and hands it, with the matching navigation panel, to
 * a DefaultWizardController. The window's closing is guarded by a confirmation question, which is
 * skipped once the action pages set CanCloseSilently on that data object. LicenseAvailable
 * activates the module license for this assembly.
 */
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Forms.Integration;

using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Forms.WpfControls.Wizard;

using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;

using BELDERIX.IM.Metadata.Properties;

using System.ComponentModel;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;
using LicenseManager = BELDERIX.IM.API.Licensing.LicenseManager;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.Metadata.DocumentPlugIns.Configuration
{
    public class MetadataSettingDocPlugIn : Autodesk.Map.IM.Forms.DocumentPlugIn
    {
        /// <summary>
        /// Kept as fields so the same two items are reused on every InitMenus call. Click is
        /// detached before it is attached, so repeated menu initialisation leaves a single handler.
        /// </summary>
        public MenuItem menuWizExporter = new MenuItem();
        public MenuItem menuWizImporter = new MenuItem();

        public MetadataSettingDocPlugIn()
        {
            InitMenus += Metadata_InitMenus;
        }
        
        /// <summary>
        /// Reads the product code from the assembly's AssemblyProductAttribute and maps it to a
        /// product title through ProductManager; the title is null when no product matches. It then
        /// activates the license for this assembly under that title and the module name resource.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            string productCode = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productName = ProductManager.GetInstance().GetProductByName(productCode)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productName, Resources.genModulName, false, false);
        }

        private void Metadata_InitMenus(object sender, MenusEventArgs e)
        {
            // The entries are added only when the running product is not Product.Map; under Map
            // the menus are left unchanged.
            if (Product.Map != ProductInfo.CurrentlyRunning)
            {
                // Both items go into existing named submenus of the feature context menu, which
                // are cast to MenuItem so children can be added.
                var menu = e.Menus.Item(DocumentContextMenuType.Feature);
                var setExpMenu = (MenuItem)menu.MenuItems.Item(NamedMenuItemType.Export);
                var setImpMenu = (MenuItem)menu.MenuItems.Item(NamedMenuItemType.Import);
                menuWizExporter.Text = Resources.MetadataSettingsWizardMenuTitle;
                menuWizExporter.Click -= menuWizardExport_Click;
                menuWizExporter.Click += menuWizardExport_Click;
                setExpMenu.MenuItems.Add(menuWizExporter);

                menuWizImporter.Text = Resources.MetadataSettingsWizardMenuTitle;
                menuWizImporter.Click -= menuWizardImport_Click;
                menuWizImporter.Click += menuWizardImport_Click;
                setImpMenu.MenuItems.Add(menuWizImporter);
            }
        }

        /// <summary>
        /// Each click starts an independent wizard with its own data object, so two open wizards
        /// share neither a path nor a close state.
        /// </summary>
        private void menuWizardExport_Click(object sender, MenuItemClickEventArgs e)
        {
            NavigationPanelExport panel = new NavigationPanelExport();

            WizardDataObject dataObject = new WizardDataObject(Document);
            var wndServiceExportController = new Autodesk.Map.IM.Forms.WpfControls.Wizard.DefaultWizardController(Document.ApplicationObject, dataObject);
            var wnd = (Window)wndServiceExportController.CreateWizardWindow(Resources.MetadataSettingsWizardTitle, panel);
            // Until a page sets CanCloseSilently, closing asks for confirmation, and any answer
            // other than Yes cancels the close. After a successful run the window closes without
            // asking.
            wnd.Closing += delegate (object dummy, CancelEventArgs args1)
            {
                if (!dataObject.CanCloseSilently)
                {
                    if (MessageBox.Show(Resources.ConfirmCancelText, Resources.MetadataSettingsWizardTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    {
                        args1.Cancel = true;
                    }
                    return;
                }
                return;
            };
            // The WPF window is shown modelessly from a Windows Forms host; this routes keyboard
            // input, such as typing into text boxes, to the window.
            ElementHost.EnableModelessKeyboardInterop(wnd);
            wnd.Show();
        }

        /// <summary>
        /// Same flow as the export click, but with the import navigation panel; the import pages
        /// work on PathImp rather than Path.
        /// </summary>
        private void menuWizardImport_Click(object sender, MenuItemClickEventArgs e)
        {
            NavigationPanelImport panel = new NavigationPanelImport();

            WizardDataObject dataObject = new WizardDataObject(Document);
            var wndServiceExportController = new Autodesk.Map.IM.Forms.WpfControls.Wizard.DefaultWizardController(Document.ApplicationObject, dataObject);
            var wnd = (Window)wndServiceExportController.CreateWizardWindow(Resources.MetadataSettingsWizardTitle, panel);
            wnd.Closing += delegate (object dummy, CancelEventArgs args1)
            {
                if (!dataObject.CanCloseSilently)
                {
                    if (MessageBox.Show(Resources.ConfirmCancelText, Resources.MetadataSettingsWizardTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    {
                        args1.Cancel = true;
                    }
                    return;
                }
                return;
            };
            ElementHost.EnableModelessKeyboardInterop(wnd);
            wnd.Show();
        }
    }
}
