/*
 * Defines a ribbon panel with one large button that sits on a shared tools tab. The constructor
 * fills in the tab's and panel's ids, names, titles and position. The AutoCAD command registered
 * by the attribute calls into the base class to register events and create the panel. The panel's
 * content comes from the CreateRibbonPanelSource override.
 */
using Autodesk.AutoCAD.Runtime;
using BELDERIX.AC.API.Ribbons;
using BELDERIX.API.Core;
using BELDERIX.IM.CH.LandCH.Constants;
using BELDERIX.IM.API.Modules;
using BELDERIX.IM.API.Modules.Constants;
using System.Windows.Controls;
using LandCHResources = BELDERIX.IM.CH.LandCH.Properties.Resources;

namespace BELDERIX.IM.CH.LandCH.Ribbon
{
    /// <summary>
    /// Class which contains the information for the RibbonPanel
    /// </summary>
    public sealed class AcRibbonMutTable : RibbonPanelBasis
    {
        /// <summary>
        /// This method defines the command to show the ribbon panel
        /// </summary>
        [CommandMethod(LandCHConstants.MUTTABLE_COMMAND_RIBBONLOAD)]
        public void AcRibbon_LandCH()
        {
            // Default events are registered first; only then is the panel requested.
            RegisterDefaultEvents();
            CreateRibbonPanelIfNotExisting(false);
        }

        /// <summary>
        /// Constructor of the class which contains the information for the RibbonPanel
        /// </summary>
        public AcRibbonMutTable() : base()
        {
            this.RibbonTabId = "TAB_ID_GB_CH_TOOLS";
            // The tab id literal is used as the key into the shared RIBBON_TABS table, with Item1
            // as the name and Item2 as the title; if the id changes, all three uses must change
            // together.
            this.RibbonTabName = ModulesConstants.RIBBON_TABS["TAB_ID_GB_CH_TOOLS"].Item1;
            this.RibbonTabTitle = ModulesConstants.RIBBON_TABS["TAB_ID_GB_CH_TOOLS"].Item2;

            // Panel id, name and position come from LandCHConstants, while the title is a
            // localized resource string.
            this.RibbonPanelId = LandCHConstants.RIBBON_PANEL_ID;
            this.RibbonPanelPosition = LandCHConstants.RIBBON_PANEL_POSITION;
            this.RibbonPanelName = LandCHConstants.RIBBON_PANEL_NAME;
            this.RibbonPanelTitle = LandCHResources.RibbonPanelJobTableTitle;
            this.ThemeSupport = false;
        }

        /// <summary>
        /// This method creates the information for the RibbonPanel with the needed commands
        /// </summary>
        /// <returns>Returns the RibbonPanelSource-Object which contains the information</returns>
        protected override Autodesk.Windows.RibbonPanelSource CreateRibbonPanelSource()
        {
            Autodesk.Windows.RibbonControl ribbonControl = Autodesk.AutoCAD.Ribbon.RibbonServices.RibbonPaletteSet.RibbonControl;

            // Only one button is built: its texts come from resources, AC_MUTTABLE is its second
            // argument, no System.Drawing.Icon is given, and the 24-pixel resource image goes with
            // the Large item size.
            Autodesk.Windows.RibbonButton rb_hs_landch = CreateRibbonButton(LandCHResources.RibbonBtnJobTableText,
                                                                                "AC_MUTTABLE",
                                                                                LandCHResources.RibbonBtnJobTableTitle,
                                                                                LandCHResources.RibbonBtnJobTableContent,
                                                                                string.Empty,
                                                                                (System.Drawing.Icon)null,
                                                                                Properties.Resources.lmchJobTable24,
                                                                                Autodesk.Windows.RibbonItemSize.Large
                                                                                );

            // Vertical orientation places the image above the text, which suits a large button.
            rb_hs_landch.Orientation = Orientation.Vertical;
            
            // The button is wrapped in a row panel before it is added, so the source holds one row
            // with one item.
            Autodesk.Windows.RibbonPanelSource lp = CreateEmptyRibbonPanelSource();
            Autodesk.Windows.RibbonRowPanel rowPanel = new Autodesk.Windows.RibbonRowPanel();
            rowPanel.Items.Add(rb_hs_landch);
            lp.Items.Add(rowPanel);

            return lp;
        }

    }
}
