/*
 * Builds a ribbon panel on the CH tools tab whose controls launch the AC_JOBMAPRENDERER command.
 * The constructor sets the tab and panel identity in base-class properties. The
 * AcRibbon_JobMapRenderer command registers the default events and creates the panel when it is
 * missing. CreateRibbonPanelSource, an override of the base class, supplies the panel content.
 * That content is a large button running the command without an argument, and a split button whose
 * five entries run it with 0, 250, 500, 1000 or 5000.
 */
using Autodesk.Windows;
using BELDERIX.AC.API.Ribbons;
using BELDERIX.IM.API.Modules.Constants;
using BELDERIX.IM.CH.JobMapRenderer.Constants;
using System.Windows.Controls;
using Autodesk.AutoCAD.Ribbon;
using Autodesk.AutoCAD.Runtime;
using Button = Autodesk.Windows.RibbonButton;
using SplitButton = Autodesk.Windows.RibbonSplitButton;
using JobMapRendererResources = BELDERIX.IM.CH.JobMapRenderer.Properties.Resources;


namespace BELDERIX.IM.CH.JobMapRenderer.Ribbon
{
    /// <summary>
    /// Panel content comes only from CreateRibbonPanelSource; the class holds no state of its own.
    /// </summary>
    public class AcRibbon : RibbonPanelBasis
    {
        public AcRibbon()
        {
            RibbonTabId = "TAB_ID_GB_CH_TOOLS";
            // Tab name and title are looked up in the shared ModulesConstants table under the same
            // id that is assigned to RibbonTabId, keeping all three consistent.
            RibbonTabName = ModulesConstants.RIBBON_TABS["TAB_ID_GB_CH_TOOLS"].Item1;
            RibbonTabTitle = ModulesConstants.RIBBON_TABS["TAB_ID_GB_CH_TOOLS"].Item2;

            RibbonPanelId = "PANEL_ID_JMRenderer";
            RibbonPanelPosition = JobMapRendererConstants.RIBBON_PANEL_POSITION;
            RibbonPanelName = "JobMapRenderer";
            RibbonPanelTitle = JobMapRendererResources.Ac_RibbonPanel_Title;
            ThemeSupport = false;
        }

        #region Commands

        #region AcRibbon_JobMapRenderer

        /// <summary>
        /// AutoCAD command that installs the panel; calling it again relies on
        /// CreateRibbonPanelIfNotExisting to avoid building the panel a second time.
        /// </summary>
        [CommandMethod("AcRibbon_JobMapRenderer")]
        public void AcRibbon_JobMapRenderer()
        {
            RegisterDefaultEvents();
            CreateRibbonPanelIfNotExisting(false);
        }

        #endregion // AcRibbon_JobMapRenderer

        #endregion // Commands

        #region Ribbon

        /// <summary>
        /// Builds one panel row: the large button, a separator, and the split button with the five
        /// scale entries, in that order.
        /// </summary>
        protected override RibbonPanelSource CreateRibbonPanelSource()
        {
            RibbonControl ribbonControl = RibbonServices.RibbonPaletteSet.RibbonControl;
            string cmdString = string.Empty;

            // Button STandalone

            const string COM_LM_TOOL_JOBMAPRENDERER = "AC_JOBMAPRENDERER";

            System.Drawing.Image imgButton1 = JobMapRendererResources.lmchJobPlan24;
            string buttonCommand = COM_LM_TOOL_JOBMAPRENDERER;

            // Text um 90 Grad gedreht
            string buttonText = JobMapRendererResources.Button1_Text;
            string buttonToolTipContent = JobMapRendererResources.Button1_Content;
            string buttonToolTipExpandedContent = JobMapRendererResources.Button1_ExpandedContent;

            // The large button passes the command constant both as its command and as the next
            // argument, whereas every scale button passes the shared Button4_Title in that
            // position.
            Button buttonJobMapRenderer = CreateRibbonButton(
                buttonText,
                buttonCommand,
                                             COM_LM_TOOL_JOBMAPRENDERER,
                buttonToolTipContent,
                buttonToolTipExpandedContent,
                null,
                imgButton1,
                RibbonItemSize.Large);

            buttonJobMapRenderer.Orientation = System.Windows.Controls.Orientation.Vertical; // der Text ist hier geneigt

            // SplitButton: JobMapRendererSplitButton

            buttonCommand = "AC_JOBMAPRENDERER 0";

            // Each scale entry runs the same command with its scale as an argument; the 0 entry
            // has its own icon and Button4 texts.
            var imgButtonSimple = JobMapRendererResources.lmchScaleIconAct_16;

            cmdString = buttonCommand;

            string sButtonScale0Text = JobMapRendererResources.Button4_Text;
            string sButtonScale0Content = JobMapRendererResources.Button4_Content;
            string sButtonScale0ToolTip = JobMapRendererResources.Button4_Title;
            string sButtonScale0ToolTipExpandedContent = "";

            Button buttonScaleActual = CreateRibbonButton(
                sButtonScale0Text,
                cmdString,
                sButtonScale0ToolTip,
                sButtonScale0Content,
                sButtonScale0ToolTipExpandedContent,
                null,
                imgButtonSimple,
                RibbonItemSize.Standard);

            buttonCommand = "AC_JOBMAPRENDERER 250";
            imgButtonSimple = JobMapRendererResources.lmchScaleIcon250_16;
            cmdString = buttonCommand;

            string buttonScale1000Text = JobMapRendererResources.Button250_Text;
            string buttonScale1000Content = JobMapRendererResources.Button250_Content;
            // The 250, 500, 1000 and 5000 entries all reuse Button4_Title, so only their text,
            // content and icon differ.
            string buttonScale1000ToolTip = JobMapRendererResources.Button4_Title;
            string buttonScale1000ToolTipExtendedContent = "";

            Button buttonScale250 = CreateRibbonButton(
                buttonScale1000Text,
                cmdString,
                buttonScale1000ToolTip,
                buttonScale1000Content,
                buttonScale1000ToolTipExtendedContent,
                null,
                imgButtonSimple,
                RibbonItemSize.Standard);

            buttonCommand = "AC_JOBMAPRENDERER 500";
            imgButtonSimple = JobMapRendererResources.lmchScaleIcon500_16;
            cmdString = buttonCommand;

            string buttonScale500Text = JobMapRendererResources.Button500_Text;
            string buttonScale500Content = JobMapRendererResources.Button500_Content;
            string buttonScale500ToolTip = JobMapRendererResources.Button4_Title;
            string buttonScale500ToolTipExtendedContent = "";

            Button buttonScale500 = CreateRibbonButton(
                buttonScale500Text,
                cmdString,
                buttonScale500ToolTip,
                buttonScale500Content,
                buttonScale500ToolTipExtendedContent,
                null,
                imgButtonSimple,
                RibbonItemSize.Standard);

            buttonCommand = "AC_JOBMAPRENDERER 1000";
            imgButtonSimple = JobMapRendererResources.lmchScaleIcon1K_16;
            cmdString = buttonCommand;

            string sButtonScale1000Text = JobMapRendererResources.Button1000_Text;
            string sButtonScale1000Content = JobMapRendererResources.Button1000_Content;
            string sButtonScale1000ToolTip = JobMapRendererResources.Button4_Title;
            string sButtonScale1000ToolTipExtendedContent = "";

            Button buttonScale1000 = CreateRibbonButton(
                sButtonScale1000Text,
                cmdString,
                sButtonScale1000ToolTip,
                sButtonScale1000Content,
                sButtonScale1000ToolTipExtendedContent,
                null,
                imgButtonSimple,
                RibbonItemSize.Standard);

            buttonCommand = "AC_JOBMAPRENDERER 5000";
            imgButtonSimple = JobMapRendererResources.lmchScaleIcon5K_16;
            cmdString = buttonCommand;

            string buttonScale5000Text = JobMapRendererResources.Button5000_Text;
            string buttonScale5000Content = JobMapRendererResources.Button5000_Content;
            string buttonScale5000ToolTip = JobMapRendererResources.Button4_Title;
            string buttonScale5000ToolTipExtendedContent = "";

            Button buttonScale5000 = CreateRibbonButton(
                buttonScale5000Text,
                cmdString,
                buttonScale5000ToolTip,
                buttonScale5000Content,
                buttonScale5000ToolTipExtendedContent,
                null,
                imgButtonSimple,
                RibbonItemSize.Standard);


            // The split button shows the same image resource as the large button.
            System.Drawing.Image imgSplitButton = JobMapRendererResources.lmchJobPlan24;

            SplitButton jobMapRendererSplitButton = CreateRibbonSplitButton(null, imgSplitButton);
            // Entries appear in the split button's list in the order they are added here.
            jobMapRendererSplitButton.Items.Add(buttonScaleActual);
            jobMapRendererSplitButton.Items.Add(buttonScale250);
            jobMapRendererSplitButton.Items.Add(buttonScale500);
            jobMapRendererSplitButton.Items.Add(buttonScale1000);
            jobMapRendererSplitButton.Items.Add(buttonScale5000);

            // Group
            RibbonPanelSource jobMapRendererGroup = CreateEmptyRibbonPanelSource();

            // A row panel keeps the large button, the separator and the split button side by side
            // in one row of the panel source.
            var oRibbonPanel = new RibbonRowPanel();

            buttonJobMapRenderer.Orientation = System.Windows.Controls.Orientation.Vertical; // der Text ist hier geneigt

            oRibbonPanel.Items.Add(buttonJobMapRenderer);
            oRibbonPanel.Items.Add(new RibbonSeparator());
            oRibbonPanel.Items.Add(jobMapRendererSplitButton);

            jobMapRendererGroup.Items.Add(oRibbonPanel);

            return jobMapRendererGroup;
        }


        #endregion // Ribbon
    }
}
