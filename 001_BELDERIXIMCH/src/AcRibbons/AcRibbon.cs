/*
 * Puts a panel holding one large button that sends AC_MAPTOACAD onto the shared tab from
 * AcRibbonBasis, and keeps it there when the ribbon is rebuilt. The AcRibbon_MapToAcad command
 * subscribes to workspace changes and to CommandEnded on every open and later document. After a
 * CUI or QUICKCUI command ends, the panel is added on the first Idle event at which a ribbon
 * exists. A WSCURRENT change re-adds it at once unless such a command is still running. Every path
 * goes through CreateRibbonButtons, which does nothing when the panel is already on the tab.
 */
using System;
using System.Drawing;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Windows;

using Autodesk.AutoCAD.Ribbon;
using BELDERIX.IM.CH.AcadUtil;


namespace BELDERIX.IM.CH.AcRibbons
{
    public class AcRibbon : AcRibbonBasis
    {
        string AC_PANEL_NAME;
        string AC_PANEL_TITLE;

        public AcRibbon()
        {
            // AC_PANEL_ID is a static field of the base class, so this assignment changes the
            // panel id for every AcRibbonBasis instance and for the static RemoveAcRibbon.
            AC_PANEL_ID = "PANEL_ID_MapToAcad";
            AC_PANEL_NAME = "MapToAcad";
            AC_PANEL_TITLE = AcMapToAcad.Properties.Resources.AcRibbonPanel_Title;
        }

        /// <summary>
        /// Adds the button and subscribes to the events that rebuild it. The CommandEnded handler
        /// is attached to every open document and to documents opened later.
        /// </summary>
        [CommandMethod("AcRibbon_MapToAcad")]
        public void AcRibbon_MapToAcad()
        {
            // Running this command again subscribes every handler again, and the panel existence
            // check then keeps the ribbon from getting a second panel.
            Application.SystemVariableChanged += new SystemVariableChangedEventHandler(Application_SystemVariableChanged);

            foreach (Document doc in Application.DocumentManager)
            {
                doc.CommandEnded += new CommandEventHandler(MdiActiveDocument_CommandEnded);
            }
            Application.DocumentManager.DocumentCreated += new DocumentCollectionEventHandler(DocumentManager_DocumentCreated);

            CreateRibbonButtons();
        }

        private void DocumentManager_DocumentCreated(object sender, DocumentCollectionEventArgs e)
        {
            e.Document.CommandEnded += new CommandEventHandler(MdiActiveDocument_CommandEnded);
        }

        public void MdiActiveDocument_CommandEnded(object sender, CommandEventArgs e)
        {
            if (e.GlobalCommandName == "QUICKCUI" || e.GlobalCommandName == "CUI")
            {
                // No panel is added here; Application_Idle adds it on the first idle moment at
                // which ComponentManager.Ribbon is not null.
                Application.Idle += new EventHandler(Application_Idle);
            }
        }

        public void Application_Idle(object sender, EventArgs e)
        {
            if (ComponentManager.Ribbon != null)
            {
                // Removal with a new delegate works because removal matches target and method;
                // unsubscribing first makes one finished CUI command lead to one rebuild, not one
                // per idle event.
                Application.Idle -= new EventHandler(Application_Idle);

                CreateRibbonButtons();
            }
        }

        public void Application_SystemVariableChanged(object sender, SystemVariableChangedEventArgs e)
        {
            if (e.Name == "WSCURRENT")
            {
                string cmdName = (string)Application.GetSystemVariable("CMDNAMES");

                // While a customization command runs, the CommandEnded path does the rebuild; the
                // "CUI" test alone also matches QUICKCUI and any name containing CUI.
                if (cmdName.ToUpper().IndexOf("QUICKCUI") >= 0 || cmdName.ToUpper().IndexOf("CUI") >= 0)
                {
                    return;
                }

                CreateRibbonButtons();
            }
        }

        private void CreateRibbonButtons()
        {
            try
            {
                RibbonTab ribTab = createAcRibbonTab();

                if (ribTab != null)
                {
                    // These events can fire many times, so an existing panel with AC_PANEL_ID ends
                    // the work and no duplicate is added.
                    if (CheckIfPanelExists(ribTab))
                        return;

                    RibbonPanelSource ribPanelSource = createPanelSource();

                    AddPanel(ribTab, ribPanelSource);
                }
            }
            catch (System.Exception ex)
            {
                // This runs inside event handlers, so errors go to the command line instead of
                // escaping to the host.
                Ac.ErrorToCmdLine(ex);
            }
        }

        private RibbonPanelSource createPanelSource()
        {
            RibbonControl ribCon = RibbonServices.RibbonPaletteSet.RibbonControl;

            string bufText, bufCommand;
            Icon bufIcon;
            Image bufImage;
            string bufTitle, bufContent, bufExpandedContent;
            RibbonPanelSource ribPanel = null;


            bufCommand = "AC_MAPTOACAD";

            bufImage = AcMapToAcad.Properties.Resources.lmchMap2Acad24;

            bufText = AcMapToAcad.Properties.Resources.Button1_Text;
            bufContent = AcMapToAcad.Properties.Resources.Button1_Content;
            bufTitle = AcMapToAcad.Properties.Resources.Button1_Title;
            bufExpandedContent = AcMapToAcad.Properties.Resources.Button1_ExpandedContent;


            bool isLarge = true;
            RibbonButton btnMap2Acad = CreateRibbonButton(bufText, bufCommand, bufTitle, bufContent, bufExpandedContent, null, bufImage, isLarge);
            btnMap2Acad.Orientation = System.Windows.Controls.Orientation.Vertical;


            // panel


            ribPanel = new RibbonPanelSource();

            // No source Id is set here; AddPanel stamps AC_PANEL_ID on the source, and that is the
            // value CheckIfPanelExists matches.
            ribPanel.Name = AC_PANEL_NAME;
            ribPanel.Title = AC_PANEL_TITLE;


            RibbonRowPanel rowPanel = new RibbonRowPanel();

            rowPanel.Items.Add(btnMap2Acad);


            ribPanel.Items.Add(rowPanel);


            return ribPanel;
        }
    }
}
