/*
 * Builds a jobs panel on the ribbon and keeps it in step with whether jobs are enabled. The panel
 * holds an object-history button and a job-form button. The GBRIBBON_JOBSINFO command checks the
 * license, hooks system-variable changes and the command-ended event of current and future
 * documents, and then builds the panels. After that, workspace, theme or job-variable changes and
 * the end of CUI or QUICKCUI rerun CreateRibbonPanelsIfNotExisting. A CUI rerun is deferred to an
 * idle moment when a ribbon exists. That method adds, disables or removes the panels and toggles
 * the object-history fly-in, while GbRibbonObjectHistory supplies the panel layout per tab.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Map.IM.Forms;
using Autodesk.Windows;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Ribbons;
using BELDERIX.API.Core.ImageResources;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.Modules.Constants;
using BELDERIX.IM.JobTools.JobHistory.DocumentFlyIns;
using BELDERIX.IM.JobTools.JobHistory.Logic;
using BELDERIX.IM.JobTools.JobHistory.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Documents = Autodesk.Map.IM.Forms.Application.DocumentList;

namespace BELDERIX.IM.JobTools.JobHistory.Ribbons
{
    public class GbRibbonObjectHistoryLoader
    {
        /// <summary>
        /// Panel on the box-tools tab, created in every case.
        /// </summary>
        private GbRibbonObjectHistory ribbonBoxTools;
        /// <summary>
        /// Stays null when the CH tools tab was missing at construction, hence the ?. at each use.
        /// </summary>
        private GbRibbonObjectHistory ribbonChTools;
        private readonly JobLogic jobLogic = new JobLogic();

        public GbRibbonObjectHistoryLoader()
        {
            ribbonBoxTools = new GbRibbonObjectHistory("TAB_ID_GB_BOXTOOLS",
                ModulesConstants.RIBBON_TABS["TAB_ID_GB_BOXTOOLS"].Item1,
                ModulesConstants.RIBBON_TABS["TAB_ID_GB_BOXTOOLS"].Item2);
            // Checked only here, so a CH tools tab that appears after construction gets no panel.
            if (ChToolsTabExists())
            {
                ribbonChTools = new GbRibbonObjectHistory("TAB_ID_GB_CH_TOOLS",
                    ModulesConstants.RIBBON_TABS["TAB_ID_GB_CH_TOOLS"].Item1,
                    ModulesConstants.RIBBON_TABS["TAB_ID_GB_CH_TOOLS"].Item2);
            }
        }

        [CommandMethod("GBRIBBON_JOBSINFO")]
        public void GbRibbon_ObjectHistory()
        {
            if (!LicenseAvailable())
            {
                return;
            }
            // Handlers go on every document open now and, through DocumentCreated, on each one
            // opened later, so a CUI command in any document triggers a rebuild.
            Application.SystemVariableChanged += Application_SystemVariableChanged;
            foreach (Autodesk.AutoCAD.ApplicationServices.Document doc in Application.DocumentManager)
            {
                doc.CommandEnded += MdiActiveDocument_CommandEnded;
            }
            Application.DocumentManager.DocumentCreated += (sender, e) => e.Document.CommandEnded += MdiActiveDocument_CommandEnded;
            CreateRibbonPanelsIfNotExisting();
        }

        private bool ChToolsTabExists()
        {
            RibbonControl ribbon = ComponentManager.Ribbon;
            if (ribbon == null)
                return false;
            return ribbon.Tabs.Any(tab => tab.Id.Equals("TAB_ID_GB_CH_TOOLS"));
        }

        private bool CheckIfBtnDisableOrRemove(Documents documents)
        {
            // With fewer than two documents the result is false, which makes the caller remove the
            // panels.
            if (documents.Count < 2) return false;
            bool result = false;
            foreach (Autodesk.Map.IM.Forms.Document doc in documents)
            {
                bool jobsEnabled = jobLogic.CheckIfJobsAreEnabled(doc);
                // OR over all documents: true when at least one of them has jobs enabled.
                result |= jobsEnabled;
            }
            return result;
        }

        private void CreateRibbonPanelsIfNotExisting(bool overwriteExisting = false)
        {
            try
            {
                // Three cases follow. If the active document has jobs enabled, the panels are
                // created and enabled. If it does not, but another of several documents does, the
                // panels are kept with their buttons and the fly-in disabled. Otherwise the panels
                // are removed and the command is unregistered.
                if (!jobLogic.CheckIfJobsAreEnabled())
                {
                    if (!CheckIfBtnDisableOrRemove(Autodesk.Map.IM.Forms.Application.Active.Documents))
                    {
                        ribbonBoxTools.RemoveRibbonPanel();
                        ribbonChTools?.RemoveRibbonPanel();
                        UnregisterCommands();
                    }
                    else
                    {
                        ribbonBoxTools.EnableDisableRibbonButtons(false);
                        ribbonChTools?.EnableDisableRibbonButtons(false);
                        EnableDisableJobFlyIn(false);
                    }
                }
                else
                {
                    // Creation must come first, because EnableDisableRibbonButtons returns without
                    // doing anything when no panel exists.
                    ribbonBoxTools.CreateRibbonPanelIfNotExisting(overwriteExisting);
                    ribbonChTools?.CreateRibbonPanelIfNotExisting(overwriteExisting);
                    ribbonBoxTools.EnableDisableRibbonButtons(true);
                    ribbonChTools?.EnableDisableRibbonButtons(true);
                    EnableDisableJobFlyIn(true);
                }
            }
            catch (System.Exception ex)
            {
                // Errors are written to the command line instead of being rethrown, so the event
                // handlers that call this method do not throw.
                AcHelper.ErrorToCmdLine(ex);
            }
        }

        private bool UnregisterCommands()
        {
            // An active Map IM document is needed to reach the command registry; without one,
            // nothing is unregistered and false is returned.
            Autodesk.Map.IM.Forms.Document document = Autodesk.Map.IM.Forms.Application.Active.Documents.Active;
            if (document == null)
            {
                return false;
            }
            Autodesk.Map.IM.CommandRegistry.API.ICommandRegistry commandRegistry = document.ApplicationObject.Services.GetService(typeof(Autodesk.Map.IM.CommandRegistry.API.ICommandRegistry)) as Autodesk.Map.IM.CommandRegistry.API.ICommandRegistry;
            if (commandRegistry != null)
                return commandRegistry.Unregister("GBRIBBON_JOBSINFO");
            return false;
        }

        private void EnableDisableJobFlyIn(bool enabled)
        {
            // The plug-in collection is copied into a list so that LINQ can pick the fly-in whose
            // class name is DocumentFlyInObjectHistory and set its Enabled flag.
            var flyIns = Autodesk.Map.IM.Forms.Application.Active.Documents.Active.PlugIns;
            List<Autodesk.Map.IM.Forms.PlugIn> list = new List<Autodesk.Map.IM.Forms.PlugIn>();

            foreach (Autodesk.Map.IM.Forms.PlugIn flyIn in flyIns)
            {
                list.Add(flyIn);
            }

            (list.Where(item => item.PlugInType == Autodesk.Map.IM.TbpReader.PlugInType.FlyIn)
                        .ToList()
                        .FirstOrDefault(item => item.ClassName.Equals(nameof(DocumentFlyInObjectHistory))).PlugIn as DocumentFlyInObjectHistory).Enabled = enabled;
        }

        [CommandMethod("GB_SHOW_JOBFORM", CommandFlags.Modal)]
        public void GbJobsShowForm()
        {
            if (!LicenseAvailable())
            {
                return;
            }

            // DisplayJobInfo repeats the job-enable check and reports on the command line when
            // jobs are off.
            jobLogic.DisplayJobInfo();
        }

        public void MdiActiveDocument_CommandEnded(object sender, CommandEventArgs e)
        {
            // Only CUI and QUICKCUI lead to a rebuild, and it is postponed to Idle, where the
            // handler waits until the ribbon is present.
            switch (e.GlobalCommandName)
            {
                case "QUICKCUI":
                case "CUI":
                    Application.Idle += Application_Idle;
                    break;
            }
        }

        public void Application_Idle(object sender, EventArgs e)
        {
            // The handler stays subscribed and retries on each idle pass until the ribbon exists.
            // It then unsubscribes before rebuilding, so the rebuild runs once per CUI command.
            if (ComponentManager.Ribbon != null)
            {
                Application.Idle -= Application_Idle;
                CreateRibbonPanelsIfNotExisting();
            }
        }

        public virtual void Application_SystemVariableChanged(object sender, SystemVariableChangedEventArgs e)
        {
            if (e.Name == "WSCURRENT")
            {
                // A workspace switch made while a command whose name contains CUI is running is
                // skipped, because the CommandEnded handler rebuilds after that command ends.
                string currentCommandsName = (string)Application.GetSystemVariable("CMDNAMES");
                if (currentCommandsName.ToUpper().IndexOf("QUICKCUI") >= 0 || currentCommandsName.ToUpper().IndexOf("CUI") >= 0)
                {
                    return;
                }
                CreateRibbonPanelsIfNotExisting();
            }
            // Rebuilds on a theme change; the panel source picks light or dark icons through
            // IsDarkTheme when it is built.
            if (e.Name == "COLORTHEME" && e.Changed) //Theme umstellen
            {
                CreateRibbonPanelsIfNotExisting();
            }
            // Each change of this variable reruns the decision to enable, disable or remove the
            // panels.
            if (e.Name.Equals("TBISCURRENTDOCUMENTJOBENABLED"))
            {
                CreateRibbonPanelsIfNotExisting();
            }
        }

        private bool LicenseAvailable()
        {
            // The license lookup is keyed on the assembly's Product attribute. That name finds the
            // product title, and ActivateLicenseV4 decides; on failure an error-code message is
            // written and the caller returns early.
            var assembly = GetType().Assembly;
            var product1 = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false).FirstOrDefault() as System.Reflection.AssemblyProductAttribute;
            string productName = product1.Product;
            string generalModuleName = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            if (!BELDERIX.IM.API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(assembly, generalModuleName, Resources.genModulName, false, false))
            {
                AcHelper.WriteMessage(BELDERIX.API.Licensing.Properties.Resources.ErrorCode_NORLAVAN22027);
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Jobs panel definition for one ribbon tab; every instance uses the panel id PANEL_ID_Jobs and
    /// takes its texts from resources.
    /// </summary>
    public class GbRibbonObjectHistory : RibbonPanelBasis
    {
        public GbRibbonObjectHistory(string ribbonTabId, string ribbonTabName, string ribbonTabTitle)
        {
            RibbonTabId = ribbonTabId;
            RibbonTabName = ribbonTabName;
            RibbonTabTitle = ribbonTabTitle;
            RibbonPanelId = "PANEL_ID_Jobs";
            RibbonPanelPosition = Constants.JobHistoryConstants.RIBBON_PANEL_POSITION;
            RibbonPanelName = Resources.PanelJobsName;
            RibbonPanelTitle = Resources.PanelJobsTitle;
            ThemeSupport = true;
        }

        /// <summary>
        /// Enable or Disable panel buttons
        /// </summary>
        /// <param name="enable"></param>
        internal void EnableDisableRibbonButtons(bool enable)
        {
            try
            {
                var source = GetRibbonPanel()?.Source;
                if (source == null)
                {
                    return;
                }
                // The Cast relies on every panel item being a RibbonButton, as both items added by
                // CreateRibbonPanelSource are; another item type would throw and be reported by
                // the catch.
                foreach (var button in source.Items.Cast<RibbonButton>())
                {
                    button.IsEnabled = enable;
                }
            }
            catch (System.Exception ex)
            {
                AcHelper.ErrorToCmdLine(ex);
            }
        }

        internal void CreateRibbonPanelIfNotExisting(bool overwriteExisting = false)
        {
            base.CreateRibbonPanelIfNotExisting(overwriteExisting);
        }

        internal void RemoveRibbonPanel() => base.RemoveRibbonPanel();

        protected override RibbonPanelSource CreateRibbonPanelSource()
        {
            // The theme is read once so that both icons use the same variant.
            bool darkTheme = IsDarkTheme();
            RibbonPanelSource source = CreateEmptyRibbonPanelSource();

            // Large vertical button that runs the fly-in's object-history command.
            RibbonButton objectHistoryButton = CreateRibbonButton(
                Resources.PanelJobsObjectHistoryText,
                DocumentFlyInObjectHistory.Commands.ObjectHistoryCommand,
                Resources.BoxToolTitle,
                Resources.PanelJobsObjectHistoryContent,
                Resources.PanelJobsObjectHistoryExpandedContent,
                null,
                ImageFactory.GetImage(ImageNames.JobHistory, ImageSizes.SIZE24x24, darkTheme),
                RibbonItemSize.Large);
            objectHistoryButton.Orientation = System.Windows.Controls.Orientation.Vertical;
            source.Items.Add(objectHistoryButton);

            // This button runs GB_SHOW_JOBFORM, which is handled by GbJobsShowForm in the loader
            // after a license check.
            RibbonButton openJobFormButton = CreateRibbonButton(
                Resources.PanelJobsOpenFormTitle,
                "GB_SHOW_JOBFORM",
                Resources.BoxToolTitle,
                Resources.PanelJobsOpenFormContent,
                Resources.PanelJobsOpenFormExpandedContent,
                null,
                ImageFactory.GetImage(ImageNames.JobsOpenForm, ImageSizes.SIZE48x48, darkTheme),
                RibbonItemSize.Large);
            openJobFormButton.Orientation = System.Windows.Controls.Orientation.Vertical;
            source.Items.Add(openJobFormButton);

            return source;
        }
    }
}
