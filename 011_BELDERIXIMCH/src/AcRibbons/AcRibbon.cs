/*
 * Builds and keeps a DynamicLabels panel on the CH Tools ribbon tab in AutoCAD. Running the
 * AcRibbon_DynamicLabels command hooks workspace changes and command endings in every document,
 * then calls CreateRibbonButtons. That method gets or creates the tab through the base class and
 * adds the panel only when it is missing. After a CUI or QUICKCUI command ends, the rebuild waits
 * for an Idle event that finds a ribbon; a WSCURRENT change rebuilds at once unless a CUI command
 * is running. The buttons send AC_DYNAMICLABELS commands, some with a scale argument, through the
 * shared command handler.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using System;
using Properties = BELDERIX.IM.CH.DynamicLabels.Properties;

namespace BELDERIX.IM.CH.AcRibbons
{
    /// <summary>
    /// Supplies the panel identity and the DynamicLabels buttons, while tab lookup, panel insertion
    /// and button construction come from AcRibbonBasis.
    /// </summary>
    public class AcRibbon : AcRibbonBasis
    {
        public AcRibbon()
            : base()
        {
            // AC_PANEL_ID is a static field of the base class, so constructing this class sets the
            // id that every panel lookup matches on, including the static RemoveAcRibbon.
            AC_PANEL_ID = "PANEL_ID_DynamicLabels";
            AC_PANEL_NAME = "DynamicLabels";
            AC_PANEL_TITLE = Properties.Resources.AcRibbonPanel_Title;
        }

        /// <summary>
        /// Name and title are copied onto the panel source in createPanelSource; the id is stamped
        /// separately when AddPanel wraps that source.
        /// </summary>
        private string AC_PANEL_NAME;

        private string AC_PANEL_TITLE;

        /// <summary>
        /// Entry command: it wires the rebuild triggers and then builds the panel once. Each run
        /// attaches the handlers again.
        /// </summary>
        [CommandMethod("AcRibbon_DynamicLabels")]
        public void AcRibbon_DynamicLabels()
        {
            // A workspace switch changes WSCURRENT, and Application_SystemVariableChanged rebuilds
            // the panel for the new workspace.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SystemVariableChanged += new Autodesk.AutoCAD.ApplicationServices.SystemVariableChangedEventHandler(Application_SystemVariableChanged);

            // CommandEnded is attached to every open document and to documents opened later, so
            // CUI runs in any document are seen.
            foreach (Autodesk.AutoCAD.ApplicationServices.Document doc in Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager)
            {
                doc.CommandEnded += new Autodesk.AutoCAD.ApplicationServices.CommandEventHandler(MdiActiveDocument_CommandEnded);
            }
            // New documents get the same CommandEnded hook through
            // DocumentManager_DocumentCreated, because the foreach above covers only documents
            // already open.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentCreated += new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(DocumentManager_DocumentCreated);

            // The first build happens immediately, without waiting for any event.
            CreateRibbonButtons();
        }

        private void DocumentManager_DocumentCreated(object sender, Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventArgs e)
        {
            e.Document.CommandEnded += new Autodesk.AutoCAD.ApplicationServices.CommandEventHandler(MdiActiveDocument_CommandEnded);
        }

        public void MdiActiveDocument_CommandEnded(object sender, Autodesk.AutoCAD.ApplicationServices.CommandEventArgs e)
        {
            // GlobalCommandName is the untranslated command name, so this comparison also matches
            // on localized AutoCAD.
            if (e.GlobalCommandName == "QUICKCUI" || e.GlobalCommandName == "CUI")
            {
                // The rebuild is not done here. It is deferred to the next Idle event, where
                // Application_Idle first checks that a ribbon exists.
                Autodesk.AutoCAD.ApplicationServices.Core.Application.Idle += new EventHandler(Application_Idle);
            }
        }

        public void Application_Idle(object sender, System.EventArgs e)
        {
            Autodesk.Windows.RibbonControl ribctrl = Autodesk.Windows.ComponentManager.Ribbon;
            if (ribctrl != null)
            {
                // A new delegate over the same target and method compares equal, so this removes
                // the earlier subscription and makes the handler one-shot until the next CUI
                // command ends.
                Autodesk.AutoCAD.ApplicationServices.Core.Application.Idle -= new EventHandler(Application_Idle);
                CreateRibbonButtons();
            }
        }

        public void Application_SystemVariableChanged(object sender, Autodesk.AutoCAD.ApplicationServices.SystemVariableChangedEventArgs e)
        {
            if (e.Name == "WSCURRENT")
            {
                // CMDNAMES holds the names of the commands running now. While a CUI command runs,
                // the CommandEnded and Idle path does the rebuild instead.
                string cmdNames = (string)Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("CMDNAMES");

                if (cmdNames.ToUpper().IndexOf("QUICKCUI") >= 0 || cmdNames.ToUpper().IndexOf("CUI") >= 0)
                {
                    return;
                }
                CreateRibbonButtons();
            }
        }

        /// <summary>
        /// Safe to call repeatedly: the tab is reused if found, and the panel is added only when
        /// CheckIfPanelExists finds no panel with AC_PANEL_ID. Any exception is written to the
        /// command line rather than thrown into an AutoCAD event.
        /// </summary>
        private void CreateRibbonButtons()
        {
            try
            {
                Autodesk.Windows.RibbonTab acRibTab = createAcRibbonTab();
                if (acRibTab != null)
                {
                    // The command, workspace switches and post-CUI idles can all reach this point,
                    // so the check keeps a single panel per tab.
                    if (!CheckIfPanelExists(acRibTab))
                    {
                        Autodesk.Windows.RibbonPanelSource acAlcSourcePanel = createPanelSource();
                        AddPanel(acRibTab, acAlcSourcePanel);
                    }
                }
            }
            catch (System.Exception ex)
            {
                BELDERIX.IM.CH.AcadUtil.Ac.ErrorToCmdLine(ex);
            }
        }

        /// <summary>
        /// Builds seven buttons and one split button, then arranges them in one row panel. The
        /// labels, tooltips and 16-pixel images come from the resources. No icon is passed, so each
        /// button takes its image from bitmapImage.
        /// </summary>
        private Autodesk.Windows.RibbonPanelSource createPanelSource()
        {
            Autodesk.Windows.RibbonControl ribctrl = Autodesk.AutoCAD.Ribbon.RibbonServices.RibbonPaletteSet.RibbonControl;

            Autodesk.Windows.RibbonPanelSource aPnl = null;

            {
                System.Drawing.Icon iconImg = null;
                System.Drawing.Image bitmapImage = null;

                // The command string becomes both the tooltip command and the CommandParameter.
                // CreateRibbonButton appends a space to the parameter, so the line ends as if
                // Enter were pressed.
                string command = "AC_DYNAMICLABELS";
                bitmapImage = Properties.Resources.lmchDynLblSet16;
                string title = command;
                string text = Properties.Resources.Button1_Text;
                string content = Properties.Resources.Button1_Content;
                string expandedContent = Properties.Resources.Button1_ExpandedContent;
                Autodesk.Windows.RibbonButton dynamiclabelsButton = CreateRibbonButton(text, command, title, content, expandedContent, iconImg, bitmapImage);

                command = "AC_DYNAMICLABELS_DISABLE";
                bitmapImage = Properties.Resources.lmchDynLblDisable16;
                title = command;
                text = Properties.Resources.Button2_Text;
                content = Properties.Resources.Button2_Content;
                expandedContent = Properties.Resources.Button2_ExpandedContent;
                Autodesk.Windows.RibbonButton disableDynamiclabelsButton = CreateRibbonButton(text, command, title, content, expandedContent, iconImg, bitmapImage);
                // This button is created in the checked state.
                disableDynamiclabelsButton.IsChecked = true;

                command = "AC_DYNAMICLABELS_TURNONOFF";
                bitmapImage = Properties.Resources.lmchDynLblOnOff16;
                title = command;
                text = Properties.Resources.Button3_Text;
                content = Properties.Resources.Button3_Content;
                expandedContent = Properties.Resources.Button3_ExpandedContent;
                Autodesk.Windows.RibbonButton onOffDynamiclabelsButton = CreateRibbonButton(text, command, title, content, expandedContent, iconImg, bitmapImage);

                // The text after the command name is its argument. For example, the handler sends
                // "AC_DYNAMICLABELS 0 " and the trailing space submits the 0.
                command = "AC_DYNAMICLABELS 0";
                bitmapImage = Properties.Resources.lmchScaleIconAct_16;
                title = command;
                text = Properties.Resources.Button4_Text;
                content = Properties.Resources.Button4_Content;
                // Title is overwritten here and not reassigned below. The 250, 500, 1000 and 5000
                // buttons therefore all carry Button4_Title, and the 250 button also keeps the
                // empty expandedContent set above.
                title = Properties.Resources.Button4_Title;
                expandedContent = "";
                Autodesk.Windows.RibbonButton actualDynamiclabelsButton = CreateRibbonButton(text, command, title, content, expandedContent, iconImg, bitmapImage);

                command = "AC_DYNAMICLABELS 250";
                bitmapImage = Properties.Resources.lmchScaleIcon250_16;
                text = Properties.Resources.Button250_Text;
                content = Properties.Resources.Button250_Content;
                Autodesk.Windows.RibbonButton dynamiclabels250Button = CreateRibbonButton(text, command, title, content, expandedContent, iconImg, bitmapImage);

                command = "AC_DYNAMICLABELS 500";
                bitmapImage = Properties.Resources.lmchScaleIcon500_16;
                text = Properties.Resources.Button500_Text;
                content = Properties.Resources.Button500_Content;
                expandedContent = "";
                Autodesk.Windows.RibbonButton dynamiclabels500Button = CreateRibbonButton(text, command, title, content, expandedContent, iconImg, bitmapImage);

                command = "AC_DYNAMICLABELS 1000";
                bitmapImage = Properties.Resources.lmchScaleIcon1K_16;
                text = Properties.Resources.Button1000_Text;
                content = Properties.Resources.Button1000_Content;
                expandedContent = "";
                Autodesk.Windows.RibbonButton dynamiclabels1000Button = CreateRibbonButton(text, command, title, content, expandedContent, iconImg, bitmapImage);

                command = "AC_DYNAMICLABELS 5000";
                bitmapImage = Properties.Resources.lmchScaleIcon5K_16;
                text = Properties.Resources.Button5000_Text;
                content = Properties.Resources.Button5000_Content;
                expandedContent = "";
                Autodesk.Windows.RibbonButton dynamiclabels5000Button = CreateRibbonButton(text, command, title, content, expandedContent, iconImg, bitmapImage);

                //Split Button
                bitmapImage = Properties.Resources.lmchDynLblSet16;

                // The split button has no text of its own. Its drop-down lists the scale buttons
                // in the order 0, 250, 500, 1000, 5000.
                Autodesk.Windows.RibbonSplitButton sb = CreateRibbonSplitButton(null, bitmapImage);
                sb.Items.Add(actualDynamiclabelsButton);
                sb.Items.Add(dynamiclabels250Button);
                sb.Items.Add(dynamiclabels500Button);
                sb.Items.Add(dynamiclabels1000Button);
                sb.Items.Add(dynamiclabels5000Button);

                aPnl = new Autodesk.Windows.RibbonPanelSource();
                aPnl.Name = AC_PANEL_NAME;
                aPnl.Title = AC_PANEL_TITLE;


                // Every item goes into this single row panel, and each RibbonRowBreak starts a new
                // line inside it.
                Autodesk.Windows.RibbonRowPanel row = new Autodesk.Windows.RibbonRowPanel();

                // 0 Vertical, 1 Horizontal
                int MyOrientation = 1;
                // These two locals pick the layout branch below. MyOrientation is 1, so the
                // horizontal layout is built.
                bool addSepBetweenSplitButtonAndDisable = false;

                if (MyOrientation == 1)
                {
                    //--------------------------------
                    //| 1 ||| 2 |
                    //|   |--------------------------|
                    //|   | - - - - - - - - - - - - -|
                    //--------------------------------
                    dynamiclabelsButton.Orientation = System.Windows.Controls.Orientation.Horizontal;
                    // Horizontal layout: line one holds the main button, a separator and the scale
                    // split button; the disable button is on line two and the on/off button is on
                    // line three.
                    row.Items.Add(dynamiclabelsButton);
                    row.Items.Add(new Autodesk.Windows.RibbonSeparator());
                    row.Items.Add(sb);
                    row.Items.Add(new Autodesk.Windows.RibbonRowBreak());
                    row.Items.Add(disableDynamiclabelsButton);
                    row.Items.Add(new Autodesk.Windows.RibbonRowBreak());
                    row.Items.Add(onOffDynamiclabelsButton);

                    aPnl.Items.Add(row);
                }
                else if (addSepBetweenSplitButtonAndDisable)
                {
                    //--------
                    //| 1 |
                    //|--------
                    //| 2 |
                    //|without Set
                    dynamiclabelsButton.Orientation = System.Windows.Controls.Orientation.Vertical;
                    // Vertical layout: the main button is alone in the first row. The disable and
                    // on/off buttons, each after a row break, are appended to the split button,
                    // which sits in a second row.
                    row.Items.Add(dynamiclabelsButton);
                    Autodesk.Windows.RibbonRowPanel row2 = new Autodesk.Windows.RibbonRowPanel();

                    sb.Items.Add(new Autodesk.Windows.RibbonRowBreak());
                    sb.Items.Add(disableDynamiclabelsButton);
                    sb.Items.Add(new Autodesk.Windows.RibbonRowBreak());
                    sb.Items.Add(onOffDynamiclabelsButton);

                    row2.Items.Add(sb);

                    aPnl.Items.Add(row);
                    aPnl.Items.Add(row2);
                }
            }
            // AddPanel stamps AC_PANEL_ID on this source before it is added to the tab.
            return aPnl;
        }
    }
}
