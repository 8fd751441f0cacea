/*
 * Looks up the job history of one feature and shows it as a tree. A feature is chosen either by
 * typing its FID or by picking it in the map. The constructor shows a placeholder node. PreLoad
 * hooks Load only when the document's connection has jobs enabled. Load registers a toggle
 * command, hooks the Enter key and may disable map picking. Both search paths end in
 * Search(Feature), which fetches history through MapObjects and rebuilds the tree through
 * FillResultContainer. The command registered on load is removed again in OnUnload.
 */
using Autodesk.Map.IM.CommandRegistry.API;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Desktop;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;
using Autodesk.Map.IM.ImageResources.Tiff;
using Autodesk.Map.IM.Tools.Extensions;
using Autodesk.Map.IM.Tools.Localization;
using BELDERIX.API.Core.ImageResources;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.JobTools.JobHistory.Logic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TreeNode = System.Windows.Forms.TreeNode;
using Attribute = System.Attribute;
using LicenseManager = BELDERIX.IM.API.Licensing.LicenseManager;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.JobTools.JobHistory.DocumentFlyIns
{
    public partial class DocumentFlyInObjectHistory : DocumentFlyIn
    {
        /// <summary>
        /// mapObject does the history lookup and also turns a picked map geometry into its
        /// attribute feature; logic is only asked whether jobs are enabled when the command runs.
        /// </summary>
        MapObjects mapObject = new MapObjects();
        JobLogic logic = new JobLogic();
        /// <summary>
        /// Set only by a map pick; typed FID searches do not update it.
        /// </summary>
        private Feature selectedFeature;

        /// <summary>
        /// The same name is used for the map command, the registry entry and unregistering, so
        /// those three stay in step.
        /// </summary>
        private const string GB_COMMAND_OBJECTHISTORY = "GB_JOBS_SHOWINFO";

        /// <summary>
        /// Exposes the command name to other code without making the private constant public.
        /// </summary>
        public static class Commands
        {
            public static String ObjectHistoryCommand
            {
                get { return GB_COMMAND_OBJECTHISTORY; }
            }
        }

        /// <summary>
        /// Primary constructor
        /// </summary>
        public DocumentFlyInObjectHistory()
        {
            // This call is required by the Windows Form Designer. 
            InitializeComponent();

            // Initialize DPI scaling
            AutoScaleDimensions = new System.Drawing.SizeF(ControlHiPPIHelper.StandardDPIX, ControlHiPPIHelper.StandardDPIY);
            // Set after InitializeComponent so the designer layout is scaled from the standard DPI
            // to the current one.
            AutoScaleMode = AutoScaleMode.Dpi;

            this.PerformLayout();
            // Load work is deferred to PreLoad's decision, so the job check runs before any
            // command is registered.
            this.PreLoad += new EventHandler(DocumentFlyInObjectHistory_PreLoad);

            this.Text = Properties.Resources.DlgObjectHistoryTitle;
            fidSearchTitleLabel.Text = Properties.Resources.DlgObjectHistoryTitle;

            Name = "BELDERIX.IM.JobTools.JobHistory.Jobs.FLYIN";
            // The tree starts empty except for the default placeholder node.
            ClearResultContainer();
            ResultTreeView.Nodes.Add(TreeNodeHelper.GetDefaultNoObjectNode());
        }

        #region License Check
        
        /// <summary>
        /// Reads the product name from the assembly's AssemblyProductAttribute and looks up its
        /// title, which is null when the product manager does not know the name. It then activates
        /// the license with that title and the module name, and returns the activation result as
        /// the availability answer.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            Assembly currentAssembly = GetType().Assembly;


            string productName = (Attribute.GetCustomAttributes(currentAssembly)
                .FirstOrDefault(a => a is AssemblyProductAttribute) as AssemblyProductAttribute).Product;

            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            var result = LicenseManager.GetInstance().ActivateLicenseV4(currentAssembly, productTitle, Properties.Resources.genModulName, false, false);

            return result;
        }
        #endregion

        #region Actions

        private void DocumentFlyInObjectHistory_PreLoad(object sender, EventArgs e)
        {
            // Without jobs, Load is never hooked: no command is registered, Enter does not search,
            // and the map button is not disabled.
            if (!Document.Connection.IsJobEnabled)
            {
                return;
            }

            this.Load += new EventHandler(DocumentFlyIn_Load);
        }

        private void DocumentFlyIn_Load(object sender, EventArgs e)
        {
            // register command
            this.RegisterCommand();

            this.searchFidTextBox.KeyPress += CheckEnterKeyPress;

            // Picking in the map is turned off when the running product is not MapGDO.
            if (ProductInfo.CurrentlyRunning != Product.MapGDO)
            {
                this.DisableMapButtons();
            }
        }

        /// <summary>
        /// Unregistering runs even when Load never registered the command; the returned success
        /// flag is not used.
        /// </summary>
        public override void OnUnload(object sender, EventArgs e)
        {
            this.UnregisterCommand();
        }

        public override String PictureFile()
        {
            return AcMapThemeUtilMgd.AcMapCurrentTheme.IsDarkTheme ? @"BTJobExplorer_dark_016.png" : @"BTJobExplorer_light_016.png";
        }

        /// <summary>
        /// The tree is cleared before parsing, so bad input leaves it empty with no placeholder.
        /// For example, "abc" fails TryParse and nothing is fetched. "42" fetches features for FID
        /// 42, and FirstOrDefault gives null when none exists, which Search(Feature) ignores.
        /// </summary>
        private void Search()
        {
            this.ClearResultContainer();

            String fidStr = this.searchFidTextBox.Text;
            long fid;

            if (!String.IsNullOrEmpty(fidStr) && Int64.TryParse(fidStr, out fid))
            {
                Search(Document.Connection.FeatureClasses.GetFeatures(new long[] { fid }, false).FirstOrDefault());
            }
        }

        /// <summary>
        /// The FID is written back into the text box, so a map pick also shows which FID was
        /// searched.
        /// </summary>
        private void Search(Feature feature)
        {
            this.ClearResultContainer();

            if (feature != null)
            {
                this.searchFidTextBox.Text = feature.FID.ToString();
                FillResultContainer(feature, mapObject.GetJobHistory(feature.FID, Document.Connection).ToList());
            }
         
        }

        private void Search_Click(object sender, EventArgs e)
        {
            this.Search();
        }

        /// <summary>
        /// Return in the text box runs the same search as the button.
        /// </summary>
        private void CheckEnterKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                Search();
            }
        }

        /// <summary>
        /// The pick interaction starts only when the map is connected; the result arrives in
        /// InteractionChoose.
        /// </summary>
        private void ChooseInMap_Click(object sender, EventArgs e)
        {
            if (IsMapConnected())
            {
                this.Application.Interaction(InteractionChoose);
            }
        }

        /// <summary>
        /// The tree is cleared before the pick, so a cancelled pick or an unresolvable feature
        /// leaves it empty. The picked feature is resolved to its attribute feature before
        /// searching.
        /// </summary>
        private void InteractionChoose(object sender, InteractionEventArgs e)
        {
            Document doc = Application.Documents.Active;
            this.ResultTreeView.CheckBoxes = false;
            this.ClearResultContainer();

            if (doc == null)
            {
                Application.MessageBox(Properties.Resources.norlavan00001msg, Properties.Resources.genModulName);
                return;
            }

            Feature feature;
            FeatureClass featureClass;
            int layer, subLayer;

            if (doc.Map.ChooseFeature(Properties.Resources.FidSearchSelectObjectInMap, out feature,
                out featureClass, out layer, out subLayer))
            {
                selectedFeature = mapObject.FindAttrFromGeomObject(feature);

                if (selectedFeature != null)
                {
                    Search(selectedFeature);
                }
            }
        }

        #endregion

        #region Datacontainer

        /// <summary>
        /// A null or empty list shows the wrong-object node instead. Otherwise one root node is
        /// made, with one child per history entry. For example, two entries give a root with 2
        /// children, each carrying 2 detail nodes. ExpandAll then opens every level.
        /// </summary>
        private void FillResultContainer(Feature feature, List<BELDERIX.IM.API.Jobs.JobHistoryObject> jobHistoryList)
        {
            ClearResultContainer();

            if (jobHistoryList == null || !jobHistoryList.Any())
            {
                ResultTreeView.Nodes.Add(TreeNodeHelper.GetDefaultWrongObjectNode());
            }
            else
            {
                var historyNodes = new List<TreeNode>();

                foreach (var jobHistoryObject in jobHistoryList)
                {
                    historyNodes.Add(CreateJobHistoryNode(jobHistoryObject));
                }

                ResultTreeView.Nodes.Add(CreateResultTreeNode(feature, historyNodes));
            }

            this.ResultTreeView.ExpandAll();
            RefreshDataContainer();
        }

        /// <summary>
        /// The root text joins the feature class caption and the feature's user-friendly string
        /// after a fixed German prefix, so it is not taken from resources.
        /// </summary>
        private static TreeNode CreateResultTreeNode(Feature feature, List<TreeNode> jobHistoryNodes)
        {
            var resultTreeNode = new TreeNode();
            var userFriendlyStringConverterFactory = new UserFriendlyStringConverterFactory(null);

            resultTreeNode.Text = $"Suchergebnis für {feature.FeatureClass.Caption} - {feature.ToUserFriendlyString(userFriendlyStringConverterFactory)}";

            jobHistoryNodes.ForEach(tn => resultTreeNode.Nodes.Add(tn));

            return resultTreeNode;
        }

        /// <summary>
        /// The resource format receives the job name as {0} and the operation's enum description as
        /// {1}.
        /// </summary>
        private TreeNode CreateJobHistoryNode(BELDERIX.IM.API.Jobs.JobHistoryObject historyObject)
        {
            TreeNode jobTreeNode = new TreeNode
            {
                Text = String.Format(Properties.Resources.DocumentFlyInObjectHistoryJobNodeMainText, historyObject.JobName, historyObject.JobOperation.GetEnumDescription())
            };


            CreateJobHistoryDetailNodes(historyObject).ForEach(
                    (tn) =>
                    {
                        jobTreeNode.Nodes.Add(tn);
                    }
                );

            return jobTreeNode;
        }

        /// <summary>
        /// Each entry always gets exactly two detail nodes, user first and then date; the date's
        /// layout comes from the resource format string.
        /// </summary>
        private static TreeNode[] CreateJobHistoryDetailNodes(BELDERIX.IM.API.Jobs.JobHistoryObject historyObject)
        {
            return new TreeNode[]
            {
                new TreeNode {Text = string.Format(Properties.Resources.DocumentFlyInObjectHistoryJobNodeUserText, historyObject.JobUser)},
                new TreeNode {Text = string.Format(Properties.Resources.DocumentFlyInObjectHistoryJobNodeChangeDateText, historyObject.Date)}
            };
        }


        /// <summary>
        /// Refreshing right after clearing repaints the emptied tree at once.
        /// </summary>
        private void ClearResultContainer()
        {
            this.ResultTreeView.Nodes.Clear();
            RefreshDataContainer();
        }

        private void RefreshDataContainer()
        {
            ResultTreeView.Refresh();
        }

        private void DisableMapButtons()
        {
            this.chooseInMapButton.Enabled = false;
        }

        private bool IsMapConnected()
        {
            return Document.Map.IsConnected(false);
        }

        #endregion

        #region Command Registry

        /// <summary>
        /// Both services must be found, or nothing is registered and no error is shown. The command
        /// is added to the map with NoUndo and a fixed group GUID. It is also registered in the
        /// registry under the document name, and both routes call the same handler.
        /// </summary>
        private void RegisterCommand()
        {
            ICommandRegistry iCommandRegistry = Document.ApplicationObject.Services.GetService(typeof(ICommandRegistry)) as ICommandRegistry;
            ICommandAdapter iCommandAdapter = Document.ApplicationObject.Services.GetService(typeof(ICommandAdapter)) as ICommandAdapter;

            if (iCommandAdapter != null && iCommandRegistry != null)
            {
                Guid myCommandGroupID = new Guid("{B74A1289-610E-4976-BF83-260261F32741}");

                TBCommandAttribute commandObject = new TBCommandAttribute(GB_COMMAND_OBJECTHISTORY, GB_COMMAND_OBJECTHISTORY, TBCommandFlags.NoUndo, myCommandGroupID.ToString());
                commandObject.CommandExecute = DocumentFlyInObjectHistory_Command;

                var commandAttributes = new List<TBCommandAttribute>() { commandObject };

                iCommandAdapter.AddCommandToMap(commandAttributes);
                iCommandRegistry.Register(GB_COMMAND_OBJECTHISTORY, Document.Name, DocumentFlyInObjectHistory_Command);
            }
        }

        /// <summary>
        /// Toggles the flyin between visible and hidden. Whenever jobs are disabled it forces
        /// Hidden, so the command can never open the flyin then.
        /// </summary>
        private void DocumentFlyInObjectHistory_Command(object[] args)
        {
            FlyIn flyIn = DesktopFlyIn;

            if (!logic.CheckIfJobsAreEnabled())
            {
                flyIn.FlyInMode = FlyInMode.Hidden;
                return;
            }

            if (flyIn.FlyInMode == FlyInMode.Visible)
            {
                flyIn.FlyInMode = FlyInMode.Hidden;
            }
            else
            {
                flyIn.FlyInMode = FlyInMode.Visible;
            }
        }

        /// <summary>
        /// Returns false when the registry service is missing or Unregister fails.
        /// </summary>
        private bool UnregisterCommand()
        {
            bool success = false;
            ICommandRegistry cmdRegistry = Document.ApplicationObject.Services.GetService(typeof(ICommandRegistry)) as ICommandRegistry;

            if (cmdRegistry != null)
            {
                success = cmdRegistry.Unregister(GB_COMMAND_OBJECTHISTORY);
            }

            return success;
        }

        #endregion

        #region Properties

        public override bool IsAvailable
        {
            get
            {
                // Comparing with true makes a missing active document count as unavailable, since
                // the null-conditional chain then yields null.
                return base.IsAvailable && Application.Documents.Active?.Connection.IsJobEnabled == true;
            }
        }

        #endregion

        #region Theming

        protected override void RefreshForTheme()
        {
            // The base theme refresh runs first, then this control's own colors and images are
            // applied.
            base.RefreshForTheme();

            this.UpdateTheme();
        }

        /// <summary>
        /// Refresh colors and images
        /// </summary>
        private void UpdateTheme()
        {
            this.BackColor = AcMapThemeUtilMgd.AcMapCurrentTheme.PaletteTabBackgroundColor;
            this.ForeColor = AcMapThemeUtilMgd.AcMapCurrentTheme.ControlTextColor;

            this.searchButton.Image = AcMapThemeUtilMgd.AcMapTifImage.LoadFromResourceThemeAware(ImageFactory.GetResourceManager(), ImageNames.SearchButton.ToString(), null, true);
            this.chooseInMapButton.Image = TiffFactory.GetImage(TiffNames.MoveTo, true, true);

            // Colors are reapplied after the images are set, and the tree is told the theme
            // changed so it redraws its own parts.
            this.searchButton.SetThemeColor();
            this.chooseInMapButton.SetThemeColor();
            this.searchFidTextBox.SetThemeColor();
            this.ResultTreeView.OnThemeChanged();
        }

        #endregion
        
    }
}
