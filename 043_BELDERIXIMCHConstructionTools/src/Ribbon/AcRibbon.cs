/*
 * Defines the ribbon panel that exposes the arc radius command as one large button on the shared
 * tab with id TAB_ID_GB_CH_TOOLS. The constructor sets the tab and panel identities used by the
 * RibbonPanelBasis base. The ribbon-load command registers the default events and then asks the
 * base to create the panel if it does not yet exist. CreateRibbonPanelSource supplies the panel's
 * content when the base builds it.
 */
using System.Drawing;
using System.Windows.Controls;
using Autodesk.Windows;
using Autodesk.AutoCAD.Ribbon;
using BELDERIX.AC.API.Ribbons;
using BELDERIX.IM.API.Modules.Constants;
using BELDERIX.IM.CH.ConstructionTools.Constants;
using BELDERIX.IM.CH.ConstructionTools.Properties;
using Autodesk.AutoCAD.Runtime;

namespace BELDERIX.IM.CH.ConstructionTools.Ribbon
{
    public class AcRibbon : RibbonPanelBasis
    {
        public AcRibbon()
            : base()
        {
            RibbonTabId = "TAB_ID_GB_CH_TOOLS";
            // The tab id is also the key into ModulesConstants.RIBBON_TABS, whose tuple holds the
            // tab name in Item1 and the title in Item2.
            RibbonTabName = ModulesConstants.RIBBON_TABS["TAB_ID_GB_CH_TOOLS"].Item1;
            RibbonTabTitle = ModulesConstants.RIBBON_TABS["TAB_ID_GB_CH_TOOLS"].Item2;

            RibbonPanelId = ConstructionToolsConstants.RIBBON_PANEL_ID;
            RibbonPanelPosition = ConstructionToolsConstants.RIBBON_PANEL_POSITION;
            RibbonPanelName = ConstructionToolsConstants.RIBBON_PANEL_NAME;
            RibbonPanelTitle = Resources.AcRibbonPanel_Title;

            ThemeSupport = false;
        }

        [CommandMethod(ConstructionToolsConstants.CUSTOMCOGOS_COMMAND_RIBBONLOAD)]
        public void AcRibbon_CogoChangeRadius()
        {
            RegisterDefaultEvents();
            CreateRibbonPanelIfNotExisting(false);
        }

        protected override RibbonPanelSource CreateRibbonPanelSource()
        {
            RibbonControl ribbon = RibbonServices.RibbonPaletteSet.RibbonControl;
            RibbonPanelSource homeCogosPanelSource = null;

            #region ButtonChangeCogo

            // Must equal the CommandMethod name in AcCogoCommands so that the button runs that
            // command.
            string cogosCommandName = "AC_COGOCHANGERADIUS";
            System.Drawing.Image buttonImage = Resources.lmchChangeRadius24;
            string buttonText = Resources.Button1_Text;
            string buttonContent = Resources.Button1_Content;
            string buttonTitle = Resources.Button1_Title;
            string expandedContent = Resources.Button1_ExpandedContent;

            RibbonButton buttonChangeCogo = CreateRibbonButton(buttonText, cogosCommandName, buttonTitle, buttonContent, expandedContent, null, buttonImage, RibbonItemSize.Large);
            buttonChangeCogo.Orientation = Orientation.Vertical;

            #endregion

            #region HomeFunctionsPanel

            // Create the panel source
            homeCogosPanelSource = CreateEmptyRibbonPanelSource();

            // The single button is placed in a row panel, which is the only item of the panel
            // source.
            RibbonRowPanel rowPanel = new RibbonRowPanel();

            rowPanel.Items.Add(buttonChangeCogo);

            // Add this stack to the panel
            homeCogosPanelSource.Items.Add(rowPanel);

            #endregion

            return homeCogosPanelSource;
        }
    }
}
