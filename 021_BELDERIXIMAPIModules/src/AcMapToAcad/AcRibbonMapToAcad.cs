/*
 * Adds a ribbon panel with a single large button to a shared tab and registers an AutoCAD command
 * that builds it. The command first wires the base class's default events, then asks the base
 * class to create the panel only if it does not exist yet. Creating the panel calls the
 * CreateRibbonPanelSource override for its content.
 */
using Autodesk.AutoCAD.Runtime;
using Autodesk.Windows;
using BELDERIX.AC.API.Ribbons;
using BELDERIX.IM.API.Modules.Constants;
using BELDERIX.IM.API.Modules.Properties;
using System.Drawing;

namespace BELDERIX.IM.API.Modules.AcMapToAcad
{
    public class AcRibbonMapToAcad : RibbonPanelBasis
    {
        #region --- construction ---

        public AcRibbonMapToAcad()
        {
            RibbonTabId = "TAB_ID_GB_BOXTOOLS";
            // The tab name and title are looked up in the shared ModulesConstants table under the
            // same key used for RibbonTabId, so that key must exist in the table.
            RibbonTabName = ModulesConstants.RIBBON_TABS["TAB_ID_GB_BOXTOOLS"].Item1;
            RibbonTabTitle = ModulesConstants.RIBBON_TABS["TAB_ID_GB_BOXTOOLS"].Item2;

            RibbonPanelId = "PANEL_ID_MAPTOACAD";
            RibbonPanelPosition = 12;
            RibbonPanelName = Resources.AcMapToAcadAcRibbonPanel_Name;
            RibbonPanelTitle = Resources.AcMapToAcadAcRibbonPanel_Title;

            ThemeSupport = false;
        }

        #endregion --- construction ---

        #region ---- methodes ----

        [CommandMethod("GBRIBBON_MAPTOACAD")]
        public void AcRibbon_MapToAcad()
        {
            RegisterDefaultEvents();
            CreateRibbonPanelIfNotExisting(false);
        }

        //********************************************************
        // (!important): do not call ApplyTheme() in this method! 
        // Need for Autodesk.AutoCAD.WorkspaceSwitcherHandler
        protected override RibbonPanelSource CreateRibbonPanelSource()
        {
            _ = Autodesk.AutoCAD.Ribbon.RibbonServices.RibbonPaletteSet.RibbonControl;
            RibbonPanelSource rps = CreateEmptyRibbonPanelSource();

            //####  button 1  ######################################
            string dsp = Resources.AcMapToAcadButton1_Text;
            string uid = "AC_MAPTOACAD";
            string tltp = Resources.AcMapToAcadButton1_Content;
            string ttl = Resources.AcMapToAcadButton1_Title;
            string tltpEx = Resources.AcMapToAcadButton1_ExpandedContent;
            Image lgImg = Resources.lmchMap2Acad24;
            // Builds the panel's only item: a large, vertically laid out button with uid
            // "AC_MAPTOACAD" and no small image, placed in its own row panel.
            RibbonButton cmd = CreateRibbonButton(dsp, uid, ttl, tltp, tltpEx, null, lgImg, RibbonItemSize.Large);
            cmd.Orientation = System.Windows.Controls.Orientation.Vertical;

            RibbonRowPanel rrp = new RibbonRowPanel();
            rrp.Items.Add(cmd);
            rps.Items.Add(rrp);

            return rps;
        }

        #endregion ---- methodes ----
    }
}
