/*
 * Adds a JobMapRenderer panel to an AutoCAD ribbon tab and puts it back when the ribbon is
 * rebuilt. Running the AcRibbon_JobMapRenderer command subscribes to system-variable changes and
 * to the active document's CommandEnded event, then builds the panel once. A workspace switch
 * (WSCURRENT) rebuilds the panel directly unless a CUI command is running. The end of CUI or
 * QUICKCUI instead defers the rebuild to the next Idle event that finds the ribbon available.
 * Every path goes through CreateRibbonButtons, which adds the panel from createPanelSource only
 * when the tab is not reported to contain it already.
 */
using BELDERIX.IM.CH.AcRibbons;
using BELDERIX.IM.CH.JobMapRenderer;
using System;
using Autodesk.Windows;
using System.Windows.Controls;
using Autodesk.Windows.ToolPalette;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

using Autodesk.AutoCAD.Geometry;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace BELDERIX.IM.CH.AcRibbons
{
    public class AcRibbon :AcRibbonBasis
    {
        /// <summary>
        /// Panel name and title, set in the constructor and copied onto the panel source in
        /// createPanelSource; the title is read from the project resources.
        /// </summary>
        private string AC_PANEL_NAME;
        private string AC_PANEL_TITLE;
        

        public AcRibbon()
        {
            // AC_PANEL_ID is assigned through the base type name, so it is static and shared by
            // every AcRibbonBasis instance, and the last constructor to run sets its value.
            AcRibbonBasis.AC_PANEL_ID      = ("PANEL_ID_JMRenderer");

            AC_PANEL_NAME = "JobMapRenderer";
            AC_PANEL_TITLE = BELDERIX.IM.CH.JobMapRenderer.Properties.Resources.Ac_RibbonPanel_Title;
        }

        /// <summary>
        /// Registered AutoCAD command. CommandEnded is attached only to the document that is active
        /// when the command runs, so CUI commands in other documents are not watched.
        /// </summary>
        [CommandMethod("AcRibbon_JobMapRenderer")]
        public void AcRibbon_JobMapRenderer()
        {
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SystemVariableChanged += new Autodesk.AutoCAD.ApplicationServices.SystemVariableChangedEventHandler(Application_SystemVariableChanged);
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.CommandEnded += new Autodesk.AutoCAD.ApplicationServices.CommandEventHandler(MdiActiveDocument_CommandEnded);
            CreateRibbonButtons();

        }

        public void MdiActiveDocument_CommandEnded(object sender, Autodesk.AutoCAD.ApplicationServices.CommandEventArgs e)
        {
            // Only the exact global names CUI and QUICKCUI react here. The rebuild is not done in
            // this handler but in the next Idle event where the ribbon exists.
            if (e.GlobalCommandName == "QUICKCUI" || e.GlobalCommandName == "CUI")
            {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.Idle += new EventHandler(Application_Idle);

            }

        }
        public void Application_Idle(object sender, System.EventArgs e)
        {

            // While ComponentManager.Ribbon is null the handler stays subscribed and tries again
            // on each later Idle event. Once the ribbon exists it unsubscribes before building, so
            // it builds only once. Removing with a new delegate works because delegates compare
            // equal on target and method.
            if (ComponentManager.Ribbon != null)
            {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.Idle -= new EventHandler(Application_Idle);
                CreateRibbonButtons();
            }

        }
        public void Application_SystemVariableChanged(object sender, Autodesk.AutoCAD.ApplicationServices.SystemVariableChangedEventArgs e)
        {
            if (e.Name == "WSCURRENT")
            {
                
                // CMDNAMES lists the commands in progress. The upper-cased text is searched for
                // CUI, which also matches QUICKCUI, so a workspace change during either command is
                // left to the CommandEnded path. Example: "QUICKCUI" returns here, and an empty
                // string falls through to the rebuild.
                string cmdName = (string)Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("CMDNAMES");
                 if (cmdName.ToUpper().IndexOf("QUICKCUI") >=0 || cmdName.ToUpper().IndexOf("CUI") >= 0)
                { return;}

                  CreateRibbonButtons();
            }
        }


        /// <summary>
        /// Shared by the command and both event paths. A null tab skips all work, and the panel is
        /// added only when CheckIfPanelExists returns false. Any exception is written to the
        /// command line through Ac.ErrorToCmdLine instead of leaving an event handler.
        /// </summary>
        void CreateRibbonButtons()
        {
            try
			{ 
                RibbonTab ribTabObj = createAcRibbonTab();

                if (ribTabObj != null)
                {
                    bool pDlrAutomation = CheckIfPanelExists(ribTabObj); //helper method for readability
                    if (pDlrAutomation == false)
                    {
                        var pnlSource = createPanelSource();
                        AddPanel(ribTabObj, pnlSource);
                    }
                }
            }
            catch (System.Exception e)
            {
                BELDERIX.IM.CH.AcadUtil.Ac.ErrorToCmdLine(e);
            }
        }

        /// <summary>
        /// Constructing PanelSource Item
        /// </summary>
        RibbonPanelSource createPanelSource()
        {
            RibbonControl ribCtrl = Autodesk.AutoCAD.Ribbon.RibbonServices.RibbonPaletteSet.RibbonControl;
            // Builds one row panel holding the main button, a separator and a split button with
            // five scale entries. Each entry's command is AC_JOBMAPRENDERER followed by 0, 250,
            // 500, 1000 or 5000.
            string btnText, btnCommand, btnToopTip_Title, btnToopTip_Content, btnToopTip_ExpandedContent;

            RibbonPanelSource pnlSource = null;

            System.Drawing.Image rbBtnImgLoad_16 = null;

            btnCommand = "AC_JOBMAPRENDERER";
            rbBtnImgLoad_16 = (System.Drawing.Image)BELDERIX.IM.CH.JobMapRenderer.Properties.Resources.lmchJobPlan24;
            // The command string doubles as the main button's tooltip title, and only this button
            // passes true as the last argument of CreateRibbonButton.
            btnToopTip_Title = btnCommand;
            btnText = BELDERIX.IM.CH.JobMapRenderer.Properties.Resources.Button1_Text;
            btnToopTip_Content = BELDERIX.IM.CH.JobMapRenderer.Properties.Resources.Button1_Content;
            btnToopTip_ExpandedContent = BELDERIX.IM.CH.JobMapRenderer.Properties.Resources.Button1_ExpandedContent;

            var rBtn01 = CreateRibbonButton(btnText, btnCommand, btnToopTip_Title, btnToopTip_Content, btnToopTip_ExpandedContent, null, rbBtnImgLoad_16, true);

            rBtn01.Orientation = System.Windows.Controls.Orientation.Vertical;

            /*
             *   ScaleItems
             * 
             */

            btnCommand = "AC_JOBMAPRENDERER 0";
            rbBtnImgLoad_16 = (System.Drawing.Image)BELDERIX.IM.CH.JobMapRenderer.Properties.Resources.lmchScaleIconAct_16;
            btnToopTip_Title = btnCommand;

            btnText = BELDERIX.IM.CH.JobMapRenderer.Properties.Resources.Button4_Text;
            btnToopTip_Content = BELDERIX.IM.CH.JobMapRenderer.Properties.Resources.Button4_Content;
            // This overwrites the title assigned two lines up. The 250, 500, 1000 and 5000 entries
            // never reassign it, so all of them reuse Button4_Title.
            btnToopTip_Title = BELDERIX.IM.CH.JobMapRenderer.Properties.Resources.Button4_Title;
            btnToopTip_ExpandedContent = "";

            var rBtn4 = CreateRibbonButton(btnText, btnCommand, btnToopTip_Title, btnToopTip_Content, btnToopTip_ExpandedContent, null, rbBtnImgLoad_16);

            btnCommand = "AC_JOBMAPRENDERER 250";
            rbBtnImgLoad_16 = (System.Drawing.Image)BELDERIX.IM.CH.JobMapRenderer.Properties.Resources.lmchScaleIcon250_16;
            btnText = BELDERIX.IM.CH.JobMapRenderer.Properties.Resources.Button250_Text;
            btnToopTip_Content = BELDERIX.IM.CH.JobMapRenderer.Properties.Resources.Button250_Content;


            var rBtn250 = CreateRibbonButton(btnText, btnCommand, btnToopTip_Title, btnToopTip_Content, btnToopTip_ExpandedContent, null, rbBtnImgLoad_16);
            
            btnCommand = "AC_JOBMAPRENDERER 500";
            rbBtnImgLoad_16 = (System.Drawing.Image)BELDERIX.IM.CH.JobMapRenderer.Properties.Resources.lmchScaleIcon500_16;
            btnText = BELDERIX.IM.CH.JobMapRenderer.Properties.Resources.Button500_Text;
            btnToopTip_Content = BELDERIX.IM.CH.JobMapRenderer.Properties.Resources.Button500_Content;
            btnToopTip_ExpandedContent = "";

            var rBtn500 = CreateRibbonButton(btnText, btnCommand, btnToopTip_Title, btnToopTip_Content, btnToopTip_ExpandedContent, null, rbBtnImgLoad_16);

            btnCommand = "AC_JOBMAPRENDERER 1000";
            rbBtnImgLoad_16 = (System.Drawing.Image)BELDERIX.IM.CH.JobMapRenderer.Properties.Resources.lmchScaleIcon1K_16;


            btnText = BELDERIX.IM.CH.JobMapRenderer.Properties.Resources.Button1000_Text;
            btnToopTip_Content = BELDERIX.IM.CH.JobMapRenderer.Properties.Resources.Button1000_Content;
            btnToopTip_ExpandedContent = "";

            var rBtn1000 = CreateRibbonButton(btnText, btnCommand, btnToopTip_Title, btnToopTip_Content, btnToopTip_ExpandedContent, null, rbBtnImgLoad_16);

            btnCommand = "AC_JOBMAPRENDERER 5000";
            rbBtnImgLoad_16 = (System.Drawing.Image)BELDERIX.IM.CH.JobMapRenderer.Properties.Resources.lmchScaleIcon5K_16;

            btnText = BELDERIX.IM.CH.JobMapRenderer.Properties.Resources.Button5000_Text;
            btnToopTip_Content = BELDERIX.IM.CH.JobMapRenderer.Properties.Resources.Button5000_Content;
            btnToopTip_ExpandedContent = "";

            var rBtn5000 = CreateRibbonButton(btnText, btnCommand, btnToopTip_Title, btnToopTip_Content, btnToopTip_ExpandedContent, null, rbBtnImgLoad_16);

            rbBtnImgLoad_16 = (System.Drawing.Image)BELDERIX.IM.CH.JobMapRenderer.Properties.Resources.lmchJobPlan24;

            // The split button uses the same job-plan image as the main button and receives the
            // scale entries in ascending order, starting with 0.
            var rbScaleItems = CreateRibbonSplitButton(null, rbBtnImgLoad_16);
            rbScaleItems.Items.Add(rBtn4);
            rbScaleItems.Items.Add(rBtn250);
            rbScaleItems.Items.Add(rBtn500);
            rbScaleItems.Items.Add(rBtn1000);
            rbScaleItems.Items.Add(rBtn5000);

			bool isOk = true;

            if (isOk == true)
            {
                // construct ribbon panel source
                pnlSource = new RibbonPanelSource();
                pnlSource.Name = AC_PANEL_NAME;
                pnlSource.Title = AC_PANEL_TITLE;

                var rPnl = new Autodesk.Windows.RibbonRowPanel();

                // buttons

                rBtn01.Orientation = Orientation.Vertical;

                // The order of these Items.Add calls fixes the display order: main button, then
                // separator, then the scale split button.
                rPnl.Items.Add(rBtn01);

                rPnl.Items.Add(new RibbonSeparator());
  
                rPnl.Items.Add(rbScaleItems);

                pnlSource.Items.Add(rPnl);
            }

            // pnlSource is non-null here because isOk is fixed at true, so the block above always
            // runs.
            return pnlSource;
        }
    }
}
