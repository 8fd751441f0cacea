/*
 * Adds a Search panel with one large button to the BOXtools ribbon tab. The AutoCAD command
 * GBRIBBON_FIDSEARCH first checks the license, then registers the base class's default events and
 * creates the panel if it does not exist yet. CreateRibbonPanelSource supplies the panel content
 * when the base class builds it. The button sends
 * DocumentFlyInFidSearch.Commands.FIDSearchCommand, the command that the fly-in registers when it
 * loads.
 */
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Ribbons;
using BELDERIX.API.Core.ImageResources;
using BELDERIX.IM.API.Licensing;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Windows;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BELDERIX.IM.API.Modules.Constants;
using System.Windows;

namespace BELDERIX.IM.MAP.BOXtools.ObjectSearchFid
{
    public class GbRibbonFidSearch : RibbonPanelBasis
    {
        public GbRibbonFidSearch()
        {
            // Tab name and title come from the RIBBON_TABS entry for this tab id: Item1 is the
            // name and Item2 is the title.
            RibbonTabId = "TAB_ID_GB_BOXTOOLS";
            RibbonTabName = ModulesConstants.RIBBON_TABS["TAB_ID_GB_BOXTOOLS"].Item1;
            RibbonTabTitle = ModulesConstants.RIBBON_TABS["TAB_ID_GB_BOXTOOLS"].Item2;
            RibbonPanelId = "PANEL_ID_Search";
            RibbonPanelPosition = Constants.BOXtoolsConstants.SEARCH_RIBBON_PANEL_POSITION;
            RibbonPanelName = BELDERIX.IM.MAP.BOXtools.Properties.Resources.PanelSearchName;
            RibbonPanelTitle = BELDERIX.IM.MAP.BOXtools.Properties.Resources.PanelSearchTitle;
            ThemeSupport = true;
        }

        [CommandMethod("GBRIBBON_FIDSEARCH")]
        public void GbRibbon_FidSearch()
        {
            // Without a license nothing is registered or created; LicenseAvailable has already
            // written the error message.
            if (!LicenseAvailable()) return;

            RegisterDefaultEvents();
            CreateRibbonPanelIfNotExisting(false);
        }


        protected override RibbonPanelSource CreateRibbonPanelSource()
        {
            var isDarkTheme = IsDarkTheme();
            var panelSource = CreateEmptyRibbonPanelSource();

            // The icon is the 16-pixel search image in the variant for the current theme.
            var fidSearchButton = CreateRibbonButton(
                BELDERIX.IM.MAP.BOXtools.Properties.Resources.FidSearchTitel,
                DocumentFlyInFidSearch.Commands.FIDSearchCommand,
                BELDERIX.IM.MAP.BOXtools.Properties.Resources.BoxToolTitle,
                BELDERIX.IM.MAP.BOXtools.Properties.Resources.PanelSearchButtonContent,
                BELDERIX.IM.MAP.BOXtools.Properties.Resources.PanelSearchExpandedContent,
                null,
                ImageFactory.GetImage(ImageNames.Search, ImageSizes.Size_016, isDarkTheme),
                RibbonItemSize.Large);
            fidSearchButton.Orientation = System.Windows.Controls.Orientation.Vertical;

            panelSource.Items.Add(fidSearchButton);

            return panelSource;
        }

        /// <summary>
        /// Performs the same license check as the fly-in's LicenseAvailable, but on failure it
        /// writes a licensing error message before returning false.
        /// </summary>
        private bool LicenseAvailable()
        {
            Assembly assembly = GetType().Assembly;
            string product = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productTitle = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(product)?.Title;
            if (!LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, BELDERIX.IM.MAP.BOXtools.Properties.Resources.genModulName, false, false))
            {
                AcHelper.WriteMessage(BELDERIX.API.Licensing.Properties.Resources.ErrorCode_NORLAVAN22027);
                return false;
            }
            return true;
        }

    }
}
