/*
 * Shows a docked panel that, for the selected job, lists real estate surfaces which cross the
 * job's input perimeter and whose area changed in that job. The search button runs
 * CheckAdjoiningProperties, which checks the job and reads its perimeter. It then switches briefly
 * to the maintenance job to collect the "before" surfaces, switches back, and keeps those modified
 * in the job whose stored version differs from the recorded old version. FillResultContainer sorts
 * these into error or warning tree nodes. Every result and message method uses featureController,
 * which is only created on Load, so none of them may run earlier.
 */
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.CH.LandCH.Helpers;
using BELDERIX.IM.CH.LandCH.Properties;
using BELDERIX.IM.CH.LandCH.UI.UserControls;
using Autodesk.Map.IM.CommandRegistry.API;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Desktop;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.CH.LandCH.PropertiesInJob;
using AcMapThemeUtilMgd;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BELDERIX.API.Core.ImageResources;
using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;

namespace BELDERIX.IM.CH.LandCH.AdjoiningPropertyCheck
{
    public class DocumentFlyInAdjoiningPropertyCheck : DocumentFlyIn
    {
        /// <summary>
        /// Exposes the command name so other code can refer to it without reaching the private
        /// constant.
        /// </summary>
        public static class Commands
        {
            public static string AdjoiningPropertyCheckCommand => GB_COMMAND_AdjoiningPropertyCheck;
        }

        /// <summary>
        /// Used both as the command's map name and as its registry key, so registering and
        /// unregistering must agree on this one value.
        /// </summary>
        private const string GB_COMMAND_AdjoiningPropertyCheck = "GB_AdjoiningPropertyCheck";

        /// <summary>
        /// Image names handed to feature tree nodes to mark the severity of a result.
        /// </summary>
        private const string PIC_NAME_ERROR = "Error";
        private const string PIC_NAME_SUCCESS = "Success";
        private const string PIC_NAME_WARNING = "Warning";

        /// <summary>
        /// The real estate class and its centroid and surface classes, plus the foreign keys that
        /// link a centroid to its real estate and to its surface.
        /// </summary>
        private const string FC_NAME_REALESTATE = "LM_OW_REAL_ESTATE";
        private const string FC_NAME_REALESTATE_TCEN = "LM_REAL_ESTATE_TCEN";
        private const string FK_NAME_REALESTATE_TCEN_CENTROID = "FID_CENTROID";
        private const string FK_NAME_REALESTATE_TCEN_TSUR = "FID_TSUR";
        private const string FC_NAME_REALESTATE_TSUR = "LM_REAL_ESTATE_TSUR";

        /// <summary>
        /// The version table maps a surface's current JOB_VERSION to a JOB_OLD_VERSION, which the
        /// search compares against the state before the job.
        /// </summary>
        private const string TABLE_JOB_VERSION = "TB_JOB_VERSION";
        private const string ATTR_JOB_VERSION = "JOB_VERSION";
        private const string ATTR_JOB_OLD_VERSION = "JOB_OLD_VERSION";

        private readonly FeatureExplorerHelper featureExplorerHelper = new FeatureExplorerHelper();

        /// <summary>
        /// Drives ResultTreeView; it is null until Load, and every message or result method adds
        /// nodes to it.
        /// </summary>
        private UniversalController featureController;

        private System.ComponentModel.IContainer components;
        private AcMapThemedLabel TitleLabel;
        private FeatureExplorerUserControl ResultTreeView;
        private AcMapThemedButton SearchButton;
        private System.Windows.Forms.ToolTip SearchButtonToolTip;
        private AcMapThemedGroupBox NavigationGroupBox;

        public DocumentFlyInAdjoiningPropertyCheck()
        {
            InitializeComponent();

            // DPI scaling is set after InitializeComponent so the designer layout is scaled once
            // from the standard DPI.
            AutoScaleDimensions = new System.Drawing.SizeF(ControlHiPPIHelper.StandardDPIX, ControlHiPPIHelper.StandardDPIY);
            AutoScaleMode = AutoScaleMode.Dpi;
            PerformLayout();

            Text = Properties.Resources.DocumentFlyInAdjoiningPropertyCheckTitel;
            TitleLabel.Text = Properties.Resources.DocumentFlyInAdjoiningPropertyCheckTitel;

            Name = "BELDERIX.IM.CH.LandCH.AdjoiningPropertyCheck.DocumentFlyInAdjoiningPropertyCheck";

            Load += DocumentFlyIn_Load;
        }

        /// <summary>
        /// The order matters: theme, fly-in registration and command setup come first, and the
        /// controller is created before SetNoSearchMessage, which needs it to show the initial
        /// hint.
        /// </summary>
        private void DocumentFlyIn_Load(object sender, EventArgs e)
        {
            RefreshForTheme();

            this.Register();

            RegisterCommand();

            featureController = new Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller.UniversalController(this.Document, ResultTreeView);

            SetNoSearchMessage();
        }

        /// <summary>
        /// Removes the command registered on Load; the boolean result is ignored here.
        /// </summary>
        public override void OnUnload(object sender, EventArgs e)
        {
            UnregisterCommand();
        }

        /// <summary>
        /// Returns a theme-specific icon file name, chosen by whether the current theme is dark.
        /// </summary>
        public override string PictureFile()
        {
            if (!AcMapThemeUtilMgd.AcMapCurrentTheme.IsDarkTheme)
            {
                return "LMCHAdjoiningPropertyCheck_light_016.png";
            }
            else
            {
                return "LMCHAdjoiningPropertyCheck_dark_016.png";
            }
        }

        /// <summary>
        /// The wait cursor is restored in the finally block, so it comes back even on the early
        /// returns and on exceptions.
        /// </summary>
        private void CheckAdjoiningProperties()
        {
            var originalCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                var connection = Application.Documents.Active.Connection;
                var currentJob = connection.Jobs.Selected;

                var realestatesBeforeAfter = new List<RealestateTsurBeforeAfter>();

                // An invalid job leaves the panel showing the idle hint rather than old results.
                if (!CheckJob(currentJob))
                {
                    SetNoSearchMessage();
                    return;
                }

                // A job without an input perimeter cannot be searched, so the user is told and the
                // search stops.
                var perimeterCurrentJob = currentJob.GetJobPerimeter(PerimeterType.InputPerimeter).Geometry;

                if (perimeterCurrentJob == null)
                {
                    Application.MessageBox(Properties.Resources.JobNoPerimeterSelected, Properties.Resources.genModulName, MessageBoxIcon.Hand);
                    SetNoSearchMessage();
                    return;
                }

                List<RealestateTsurBeforeAfter> realestatesAdjoiningPerimeter = null;

                // The draw burst exists only when running as Map; in other products the using
                // statement gets null and does nothing.
                using (var drawBurst = ProductInfo.CurrentlyRunning == Product.Map ? Document.Map.InitiateDrawBurst() : null)
                {
                    // The perimeter surfaces are read while the maintenance job is selected, so
                    // each RealestateTsurBeforeAfter holds the "before" state. Selecting
                    // currentJob again makes the later GetFeature calls return the job's edited
                    // "after" state.
                    var ownWorkJob = connection.Jobs.MaintenanceJob;
                    connection.Jobs.SetSelectedJob(ownWorkJob);

                    realestatesAdjoiningPerimeter = GetRealestatesAdjoiningPerimeter(perimeterCurrentJob);

                    connection.Jobs.SetSelectedJob(currentJob);
                }

                // FirstOrDefault on a key/value sequence yields a default pair when no surface
                // class is listed, whose Value is null, meaning the job has changed no surfaces.
                var modifiedFidsOfRealestateTsurInCurrentJob = currentJob.GetModifiedFids()
                    .Where(kvp => kvp.Key.Name == FC_NAME_REALESTATE_TSUR).FirstOrDefault().Value;

                if (modifiedFidsOfRealestateTsurInCurrentJob == null)
                {
                    SetNoDiffMessage();
                    return;
                }

                var featureClassRealestateTsur = Application.Documents.Active.Connection.FeatureClasses[FC_NAME_REALESTATE_TSUR];

                // Without the version table the old version cannot be looked up, so an error
                // message is shown instead of results.
                if(!connection.ExistsTable(TABLE_JOB_VERSION))
                {
                    SetErrorMessage();
                    return;
                }

                var tableJobVersion = new DBTable(connection, TABLE_JOB_VERSION);
                
                // A surface is reported only if all of these hold: the job modified it, it still
                // exists in the job, its version has a row in the version table, and the old
                // version in that row differs from the before-state version. Example: if the after
                // surface has JOB_VERSION 7, the row for 7 gives JOB_OLD_VERSION 5, and the before
                // surface also has 5, then it is skipped.
                foreach (var realEstate in realestatesAdjoiningPerimeter)
                {
                    if (!modifiedFidsOfRealestateTsurInCurrentJob.Contains(realEstate.Fid))
                        continue;

                    var realestateTsur = featureClassRealestateTsur.GetFeature(realEstate.Fid);

                    if (realestateTsur == null)
                        continue;

                    var versionNumberTsurAfter = realestateTsur.Attributes[ATTR_JOB_VERSION].ValueLong;
                    var rowJobVersion = tableJobVersion.GetRows(string.Format("{0} = {1}", ATTR_JOB_VERSION, versionNumberTsurAfter));

                    if (rowJobVersion.Count == 0)
                        continue;

                    var versionNummerTsurAfterEditing = rowJobVersion[0].Attributes[ATTR_JOB_OLD_VERSION].ValueLong;

                    if (realEstate.Feature.Attributes[ATTR_JOB_VERSION].ValueLong != versionNummerTsurAfterEditing)
                    {
                        realEstate.SetRealestateTsurAfter(featureClassRealestateTsur.GetFeature(realEstate.Fid));
                        realestatesBeforeAfter.Add(realEstate);
                    }
                }

                FillResultContainer(realestatesBeforeAfter);
            }
            finally
            {
                Cursor.Current = originalCursor;
            }
        }

        /// <summary>
        /// Rejects jobs with ID 1 or 2 outright. Because &amp;&amp; binds tighter than ||, a job
        /// also fails when it is neither pending nor open, or when it is final even though pending
        /// or open.
        /// </summary>
        private bool CheckJob(Job job)
        {
            if (job.ID == 1L || job.ID == 2L)
            {
                Application.MessageBox(Properties.Resources.JobNoValidJobSelected, Properties.Resources.genModulName, MessageBoxIcon.Hand);
                return false;
            }

            if (!JobStateChecker.IsJobStateInPending(job) && !JobStateChecker.IsJobStateInOpen(job) || job.IsInFinalState)
            {
                Application.MessageBox(Properties.Resources.JobNoPropertyMutationSelected, Properties.Resources.genModulName, MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Finds adjoining surfaces: those that touch or overlap the perimeter, minus the surfaces
        /// reached from real estates lying wholly inside it. What remains are surfaces of
        /// neighbouring properties that the perimeter cuts or borders.
        /// </summary>
        private List<RealestateTsurBeforeAfter> GetRealestatesAdjoiningPerimeter(Geometry perimeter)
        {
            var fRealEstates = Application.Documents.Active.Connection.FeatureClasses[FC_NAME_REALESTATE]
                .GetFeatures(false, Spatial_Mask.GetStruct("Inside"), perimeter);
            var realEstateTsurFidsInsidePerimeter = GetFidsRealestateTsurFromRealestates(fRealEstates);

            return Application.Documents.Active.Connection.FeatureClasses[FC_NAME_REALESTATE_TSUR]
                .GetFeatures(false, Spatial_Mask.GetStruct("AnyInteract"), perimeter)
                .Where(ai => !realEstateTsurFidsInsidePerimeter.Contains(ai.FID))
                .Select(re => new RealestateTsurBeforeAfter(re))
                .ToList();
        }

        /// <summary>
        /// Walks each real estate to its centroid child and then to that centroid's surface parent.
        /// Real estates missing either link contribute nothing. Results are produced lazily, so the
        /// caller's Contains check runs these lookups again for each surface it tests.
        /// </summary>
        private IEnumerable<long> GetFidsRealestateTsurFromRealestates(FeatureList fRealEstates)
        {
            foreach (Feature realEstate in fRealEstates)
            {
                var fTcen = FeatureHelper.GetChildFeature(FC_NAME_REALESTATE_TCEN, FK_NAME_REALESTATE_TCEN_CENTROID, realEstate);

                if (fTcen == null)
                    continue;

                var fRealEstateTsur = FeatureHelper.GetParentFeature(FC_NAME_REALESTATE_TSUR, FK_NAME_REALESTATE_TCEN_TSUR, fTcen);

                if (fRealEstateTsur == null)
                    continue;

                yield return fRealEstateTsur.FID;
            }
        }

        private void Search_Click(object sender, EventArgs e)
        {
            CheckAdjoiningProperties();
        }

        /// <summary>
        /// A change in nominal area takes precedence and gives an error node; otherwise a plain
        /// area change gives a warning node. Unchanged surfaces are left out. Each feature node
        /// holds a diff node, and that diff node holds the after and before details in that order.
        /// </summary>
        private void FillResultContainer(IEnumerable<RealestateTsurBeforeAfter> realestatesBeforeAfter)
        {
            ClearResultContainer();

            foreach (var realestateBeforeAfter in realestatesBeforeAfter)
            {
                if (realestateBeforeAfter.AreaNominalChanged())
                {
                    var nodeError = new Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller.FeatureNodeInformation(realestateBeforeAfter.Feature, PIC_NAME_ERROR);
                    var nodeAreaError = realestateBeforeAfter.GetNodeInformationDiff("");
                    nodeAreaError.GetSubnodes().Add(realestateBeforeAfter.GetNodeInformationAfter(""));
                    nodeAreaError.GetSubnodes().Add(realestateBeforeAfter.GetNodeInformationBefore(""));
                    nodeError.GetSubnodes().Add(nodeAreaError);

                    featureController.Nodes.Add(nodeError);
                }
                else if (realestateBeforeAfter.AreaChanged())
                {
                    var nodeWarning = new Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller.FeatureNodeInformation(realestateBeforeAfter.Feature, PIC_NAME_WARNING);
                    var nodeAreaWarning = realestateBeforeAfter.GetNodeInformationDiff("");
                    nodeAreaWarning.GetSubnodes().Add(realestateBeforeAfter.GetNodeInformationAfter(""));
                    nodeAreaWarning.GetSubnodes().Add(realestateBeforeAfter.GetNodeInformationBefore(""));
                    nodeWarning.GetSubnodes().Add(nodeAreaWarning);

                    featureController.Nodes.Add(nodeWarning);
                }
            }

            // If no surface passed the area tests, the "no difference" text is shown instead of an
            // empty tree.
            if (featureController.Nodes.Count == 0)
            {
                SetNoDiffMessage();
                return;
            }

            RefreshDataContainer();
        }

        /// <summary>
        /// The three message methods each replace the tree contents with a single text node.
        /// </summary>
        private void SetNoSearchMessage()
        {
            ClearResultContainer();

            featureController.Nodes.Add(new UI.UserControls.CustomNodeInformation()
            {
                Text = Properties.Resources.DocumentFlyInAdjoiningPropertyCheckNoSearch
            });

            RefreshDataContainer();
        }

        private void SetNoDiffMessage()
        {
            ClearResultContainer();

            featureController.Nodes.Add(new UI.UserControls.CustomNodeInformation()
            {
                Text = Properties.Resources.DocumentFlyInAdjoiningPropertyCheckNoSurfaceDiff
            });

            RefreshDataContainer();
        }

        private void SetErrorMessage()
        {
            ClearResultContainer();

            featureController.Nodes.Add(new UI.UserControls.CustomNodeInformation()
            {
                Text = Properties.Resources.DocumentFlyInAdjoiningPropertyCheckError
            });

            RefreshDataContainer();
        }

        /// <summary>
        /// Refreshes after clearing so the explorer never shows stale nodes, even if the caller
        /// adds nothing afterwards.
        /// </summary>
        private void ClearResultContainer()
        {
            featureController.Nodes.Clear();
            RefreshDataContainer();
        }

        private void RefreshDataContainer()
        {
            this.featureController.RefreshExplorer();
        }

        #region Command

        /// <summary>
        /// Both services must be available. The command is added to the command map with
        /// ExecuteAtStartup and is also registered under the document name, and both entries point
        /// to the same toggle handler.
        /// </summary>
        private void RegisterCommand()
        {
            var commandRegistry = this.Document.ApplicationObject.Services.GetService(typeof(ICommandRegistry)) as ICommandRegistry;
            var commandAdapter = this.Document.ApplicationObject.Services.GetService(typeof(ICommandAdapter)) as ICommandAdapter;
            if (commandAdapter != null && commandRegistry != null)
            {
                var guid = new Guid(@"{6042C3EF-1163-4961-9972-91B2DADD0FA1}");

                var commands = new List<TBCommandAttribute>();
                TBCommandAttribute adjoiningPropertyCheckCommand = new TBCommandAttribute(GB_COMMAND_AdjoiningPropertyCheck, GB_COMMAND_AdjoiningPropertyCheck, (TBCommandFlags.ExecuteAtStartup), guid.ToString());
                adjoiningPropertyCheckCommand.CommandExecute = DocumentFlyInAdjoiningPropertyCheck_Command;
                commands.Add(adjoiningPropertyCheckCommand);

                commandAdapter.AddCommandToMap(commands);

                commandRegistry.Register(GB_COMMAND_AdjoiningPropertyCheck, this.Document.Name, DocumentFlyInAdjoiningPropertyCheck_Command);
            }
        }

        /// <summary>
        /// Toggles the panel: from closed it becomes pinned, and any other mode closes it.
        /// </summary>
        private void DocumentFlyInAdjoiningPropertyCheck_Command(object[] args)
        {
            var flyInCommand = this.DesktopFlyIn;
            if (flyInCommand.FlyInMode == FlyInMode.Closed)
            {
                flyInCommand.FlyInMode = FlyInMode.Pinned;
            }
            else
            {
                flyInCommand.FlyInMode = FlyInMode.Closed;
            }
        }

        /// <summary>
        /// Returns false when no command registry service exists or the registry reports the
        /// command was not removed.
        /// </summary>
        private bool UnregisterCommand()
        {
            var unregistered = false;
            var commandRegistry = Document.ApplicationObject.Services.GetService(typeof(ICommandRegistry)) as ICommandRegistry;
            if (commandRegistry != null)
            {
                unregistered = commandRegistry.Unregister(GB_COMMAND_AdjoiningPropertyCheck);
            }
            return unregistered;
        }
        #endregion

        /// <summary>
        /// Applies the theme to the controls and then reloads the search button image, which has to
        /// be fetched separately to match the theme.
        /// </summary>
        protected override void RefreshForTheme()
        {
            AcMapThemeHelper.RefreshForTheme(this);

            UpdateTheme();
        }

        private void UpdateTheme()
        {
            SearchButton.Image = AcMapTifImage.LoadFromResourceThemeAware(ImageFactory.GetResourceManager(), ImageNames.arrow24_RightTiff.ToString(), null, true);
            SearchButton.SetThemeColor();
        }

        /// <summary>
        /// Releases the designer component container before the base class disposes the panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a title and search button in a group box docked to the top, above the
        /// result tree that fills the rest. The search button's click is wired to Search_Click
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentFlyInAdjoiningPropertyCheck));
            this.TitleLabel = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
            this.ResultTreeView = new Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.FeatureExplorerUserControl();
            this.SearchButton = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
            this.SearchButtonToolTip = new System.Windows.Forms.ToolTip();
            this.NavigationGroupBox = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox();
            // 
            // TitleLabel
            // 
            resources.ApplyResources(this.TitleLabel, "TitleLabel");
            this.TitleLabel.ForeColor = System.Drawing.Color.MediumTurquoise;
            // 
            // ResultTreeView
            // 
            resources.ApplyResources(this.ResultTreeView, "ResultTreeView");
            this.ResultTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // SearchButton
            // 
            resources.ApplyResources(this.SearchButton, "SearchButton");
            this.SearchButton.Click += new System.EventHandler(this.Search_Click);
            this.SearchButtonToolTip.SetToolTip(this.SearchButton, "Grundstück suchen");
            // 
            // NavigationGroupBox
            // 
            resources.ApplyResources(this.NavigationGroupBox, "NavigationGroupBox");
            this.NavigationGroupBox.Controls.Add(this.TitleLabel);
            this.NavigationGroupBox.Controls.Add(this.SearchButton);
            this.NavigationGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.ResultTreeView);
            this.Controls.Add(this.NavigationGroupBox);
            this.Fill = true;
            this.FlyInHeight = 500;
        }
    }
}
