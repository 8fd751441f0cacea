/*
 * Adds a DWG export button to a ribbon tab that other modules share, and registers two AutoCAD
 * commands. Both commands first check for a license. GBRIBBON_DWGEXPORT builds the panel, and the
 * button it creates runs GB_MAPTODWG. That command hands the active Map document and its
 * connection to a DwgExportController and starts the export. LicenseAvailable finds the product
 * through the assembly's product attribute and asks the license manager to activate it. If
 * activation fails, it prints an error code to the command line.
 */
using CRConstants = BELDERIX.IM.API.Modules.Constants.ModulesConstants;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Windows;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Ribbons;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.DWG.Export.PlugIn.Controller;
using BELDERIX.IM.DWG.Export.PlugIn.Properties;
using System.Linq;
using System.Windows.Controls;

namespace BELDERIX.IM.DWG.Export.PlugIn.Ribbon
{
    /// <summary>
    /// Ribbon for IM Software
    /// </summary>
    public class AcRibbon : RibbonPanelBasis
    {
        public AcRibbon() : base()
        {
            // The tab id also serves as the key into the shared RIBBON_TABS table. Item1 of that
            // entry is the tab name and Item2 is its title, so panels from other modules that use
            // the same key end up on the same tab.
            RibbonTabId = "TAB_ID_GB_BOXTOOLS";
            RibbonTabName = CRConstants.RIBBON_TABS["TAB_ID_GB_BOXTOOLS"].Item1;
            RibbonTabTitle = CRConstants.RIBBON_TABS["TAB_ID_GB_BOXTOOLS"].Item2;
            RibbonPanelId = "PANEL_ID_DwgExport";
            RibbonPanelPosition = Constants.DwgExportConstants.RIBBON_PANEL_POSITION;
            RibbonPanelName = Resources.PanelDwgExportName;
            RibbonPanelTitle = Resources.PanelDwgExportTitle;

            // Theme support is switched off for this panel.
            ThemeSupport = false;
        }

        /// <summary>
        /// Method to initialize the Ribbon-PlugIn
        /// </summary>
        [CommandMethod("GBRIBBON_DWGEXPORT")]
        public void AcRibbon_MapToAcad()
        {
            // The license is checked before anything is registered, so without a license no panel
            // appears.
            if (!LicenseAvailable()) return;
            RegisterDefaultEvents();
            CreateRibbonPanelIfNotExisting(false);
        }

        /// <summary>
        /// Starts Map to CAD export
        /// </summary>
        [CommandMethod("GB_MAPTODWG")]
        public void AcRibbon_MapToAcad_Run()
        {
            // The export command repeats the license check, because the command can be typed
            // directly without going through the ribbon.
            if (!LicenseAvailable()) return;
            // Only the active document of the active Map application is exported. Its Connection
            // and the document itself go to the controller.
            Autodesk.Map.IM.Forms.Document doc = Autodesk.Map.IM.Forms.Application.Active.Documents.Active;
            var exportController = new DwgExportController(doc.Connection, doc);
            // Control passes to the controller. Nothing after this call depends on the export's
            // outcome.
            exportController.RunExport();
        }

        /// <summary>
        /// Entry Point for Ribbon Panel
        /// </summary>
        protected override RibbonPanelSource CreateRibbonPanelSource()
        {
            var source = CreateEmptyRibbonPanelSource();

            // Create RibbonButtons and set values
            var startEntity = "GB_MAPTODWG";
            // The startEntity set just above is the command string the button runs, and it matches
            // the CommandMethod on AcRibbon_MapToAcad_Run. If one is renamed without the other,
            // the button stops working.
            var title = Resources.MapToDwgRibbonButton_Title;
            var content = Resources.MapToDwgRibbonButton_Content;
            var contentExt = Resources.MapToDwgRibbonButton_ExpandedContent;
            var largeImage = Resources.Map2Dwg24;

            //Add the button to a row panel
            RibbonButton button = CreateRibbonButton(Resources.MapToDwgRibbonButton_Text, startEntity, title, content, contentExt, null, largeImage, RibbonItemSize.Large);
            // Vertical orientation stacks the large image above the button text.
            button.Orientation = Orientation.Vertical;

            // Create RowPanel and add RibbonButton
            RibbonRowPanel rowPanel = new RibbonRowPanel();
            // The single button sits in its own row panel, and that row panel is the only item of
            // the panel source.
            rowPanel.Items.Add(button);
            source.Items.Add(rowPanel);

            return source;
        }

        /// <summary>
        /// Validates if a NORLAVAN module license is present
        /// </summary>
        /// <returns></returns>
        private bool LicenseAvailable()
        {
            var assembly = this.GetType().Assembly;
            // The product name comes from this assembly's AssemblyProductAttribute, not from a
            // constant in the code.
            string sProdName = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false).Cast<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;
            var oProdInfo = ProductManager.GetInstance().GetProductByName(sProdName);
            // If the product manager knows no product by that name, oProdInfo is null and a null
            // title is passed on to the activation call.
            if (!LicenseManager.GetInstance().ActivateLicenseV4(assembly, oProdInfo?.Title, Resources.genModulName, false, false))
            {
                AcHelper.WriteMessage(BELDERIX.API.Licensing.Properties.Resources.ErrorCode_NORLAVAN22027);
                return false;
            }
            return true;
        }
    }
}
