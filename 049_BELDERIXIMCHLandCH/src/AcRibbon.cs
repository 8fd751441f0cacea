/*
 * Adds a "MutTable" panel holding one large button to a shared ribbon tab, and adds it again after
 * a workspace switch or a CUI edit. Running the command hooks workspace changes and CUI command
 * endings; every path ends in CreateRibbonButtons, which adds the panel only when the tab has no
 * panel with this panel id.
 */
using System;
using Autodesk.AutoCAD.Runtime;
using BELDERIX.IM.CH.LandCH.Properties;
using Autodesk.Windows;
using BELDERIX.IM.CH.AcRibbons;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.ApplicationServices;
using BELDERIX.IM.CH.AcadUtil;

namespace BELDERIX.IM.CH.LandCH
{
    public class AcRibbon :AcRibbonBasis
    {
        private const string AC_PANEL_NAME = "MutTable";

        public AcRibbon()
        {
            // AC_PANEL_ID is a static of the base class, so from here on every base method that
            // finds, adds or removes a panel matches against "PANEL_ID_MutTable".
            AcRibbonBasis.AC_PANEL_ID = "PANEL_ID_" + AC_PANEL_NAME;
        }

        [CommandMethod("AcRibbon_MutTable")]
        public void AcRibbon_LandCH()
        {
            // These handlers are attached again on each run of the command, and CommandEnded
            // covers only the document that is active at that moment.
            Application.SystemVariableChanged += Application_SystemVariableChanged;
            Application.DocumentManager.MdiActiveDocument.CommandEnded += MdiActiveDocument_CommandEnded;
            CreateRibbonButtons();
        }

        public void MdiActiveDocument_CommandEnded(object sender, CommandEventArgs e)
        {
            if (e.GlobalCommandName == "QUICKCUI" || e.GlobalCommandName == "CUI")
            {
                // The panel is not added here; the Idle handler adds it on the next idle event.
                Application.Idle += Application_Idle;
            }
        }

        public void Application_Idle(object sender, EventArgs e)
        {
            if (ComponentManager.Ribbon != null)
            {
                // Detaching first makes the handler run only once; while the ribbon is still null
                // it stays attached and tries again on the next idle event.
                Application.Idle -= Application_Idle;
                this.CreateRibbonButtons();
            }
        }

        public void Application_SystemVariableChanged(object sender, SystemVariableChangedEventArgs e)
        {
            if (e.Name == "WSCURRENT")
            {
                var cmdName = (string)Application.GetSystemVariable("CMDNAMES");
                // Any running command whose name contains "CUI", QUICKCUI included, is left to the
                // CommandEnded and Idle path.
                if (cmdName.ToUpper().IndexOf("QUICKCUI") >= 0 || cmdName.ToUpper().IndexOf("CUI") >= 0)
                {
                    return;
                }

                this.CreateRibbonButtons();
            }
        }
        private void CreateRibbonButtons()
        {
            try
            {
                var ribTab = this.createAcRibbonTab();
                if (ribTab != null)
                {
                    // This check prevents duplicate panels, since the command and both event paths
                    // all call this method.
                    if (!CheckIfPanelExists(ribTab))
                    {
                        var ribSourcePanel = createPanelSource();
                        this.AddPanel(ribTab, ribSourcePanel);
                    }
                }
            }
            catch (Exception ex)
            {
                Ac.ErrorToCmdLine(ex);
            }
        }

        private RibbonPanelSource createPanelSource()
        {
            var ribControl = Autodesk.AutoCAD.Ribbon.RibbonServices.RibbonPaletteSet.RibbonControl;

            // Create a button
            var btnMutTable = base.CreateRibbonButton(Resources.RibbonBtnJobTableText, "AC_MUTTABLE", Resources.RibbonBtnJobTableTitle, Resources.RibbonBtnJobTableContent, string.Empty, null, Resources.lmchJobTable24, true);
            // The true argument above makes the button Large, and its command AC_MUTTABLE gets a
            // trailing space in the base class; vertical orientation stacks the image and text.
            btnMutTable.Orientation = System.Windows.Controls.Orientation.Vertical;


            // Source.Id is not set here; AddPanel assigns AC_PANEL_ID to it, and
            // CheckIfPanelExists depends on that id.
            var psMutTable = new RibbonPanelSource()
            {
                Name = AC_PANEL_NAME,
                Title = Resources.RibbonPanelJobTableTitle
            };

            RibbonRowPanel cdRibbonRowPanel = new RibbonRowPanel();
            cdRibbonRowPanel.Items.Add(btnMutTable);
            psMutTable.Items.Add(cdRibbonRowPanel);
            

            return psMutTable;
        }
    }
}
