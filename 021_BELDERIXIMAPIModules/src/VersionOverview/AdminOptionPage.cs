/*
 * Shows a version overview page with licence IDs, PC details and installed software grouped under
 * BELDERIX, Autodesk and Oracle. The constructor sets up DPI scaling and hooks two events. Load
 * sets the title and button images. ActivatedFirstTime creates the VersionOverviewController, then
 * fills the labels and the tree from it. The controller is shared with the HTML export and mail
 * buttons, so everything that reads it needs the first activation to have run.
 */
using Autodesk.Map.IM.Forms;
using BELDERIX.API.Core.DataExporter;
using BELDERIX.API.Core.ImageResources;
using BELDERIX.IM.API.Modules.Properties;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Autodesk.Map.IM.Forms.Desktop;
using TreeNode = System.Windows.Forms.TreeNode;

namespace BELDERIX.IM.API.Modules.VersionOverview
{
    /// <summary>
    /// AdminOptionPage class. Contains the version overview.
    /// </summary>
    public partial class AdminOptionPage : ApplicationOptionPage
    {
        #region Controller
        /// <summary>
        /// Assigned only in AdminOptionPage_ActivatedFirstTime, not in the constructor.
        /// </summary>
        private VersionOverviewController versionOverviewController;
        #endregion Controller

        #region Constructor

        /// <summary>
        /// default constructor
        /// </summary>
        public AdminOptionPage()
        {
            InitializeComponent();

            // Designer sizes are in pixels at the standard DPI, and Dpi mode rescales them on
            // high-DPI screens.
            AutoScaleDimensions = new System.Drawing.SizeF(ControlHiPPIHelper.StandardDPIX, ControlHiPPIHelper.StandardDPIY);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;

            // InitializeComponent ends with ResumeLayout(false), which does not lay out, so the
            // pending layout is applied here after the scaling settings.
            PerformLayout();

            // Controller creation waits for the first activation rather than Load, so it happens
            // only once the page is first shown.
            Load += AdminOptionPage_Load;
            ActivatedFirstTime += AdminOptionPage_ActivatedFirstTime;
        }
        #endregion Constructor

        private void AdminOptionPage_Load(object sender, EventArgs e)
        {
            Text = Resources.VersionOverviewAdminOptionPageTitle;

            SaveHTMLButton.Image = ImageFactory.GetImage(ImageNames.IM_OPTIONPAGE_SAVEAS, ImageSizes.Small, false);
            SendMailButton.Image = ImageFactory.GetImage(ImageNames.IM_OPTIONPAGE_EMAIL, ImageSizes.Small, false);
        }

        private void AdminOptionPage_ActivatedFirstTime(object sender, EventArgs e)
        {
            // Must come before LoadLabels and FillTreeView, which both read the controller.
            versionOverviewController = new VersionOverviewController(Application);

            LoadLabels();
            FillTreeView();
        }

        private void LoadLabels()
        {
            licenseBelderixIdLabel.Text = versionOverviewController.BelderixId;
            licenseComputerIdLabel.Text = versionOverviewController.ComputerId;
            licenseHardwareIdLabel.Text = versionOverviewController.HardwareId;

            pcInfoWindowsLabel.Text = versionOverviewController.WindowsVersion;
            pcInfoOsArchLabel.Text = versionOverviewController.OsArchitecture;
            pcInfoUserNameLabel.Text = versionOverviewController.UserName;
            pcInfoComputerNameLabel.Text = versionOverviewController.ComputerName;
        }

        /// <summary>
        /// fill the treeview with the software
        /// </summary>
        public void FillTreeView()
        {
            tvSoftware.CheckBoxes = false;
            // Clearing first stops the groups from being duplicated when this public method is
            // called again; the three calls below fix the top-level order.
            tvSoftware.Nodes.Clear();

            AddBelderixNode();
            AddAutodeskNode();
            AddOracleNode();

            tvSoftware.Refresh();
        }

        private void AddBelderixNode()
        {
            var belderixParentNode = GetNode(Resources.VersionOverviewParentNodeBelderixProducts, Resources.VersionOverviewParentNodeBelderixProducts);
            // Sorted by Name, though the node text is name plus version; OrderBy is stable, so
            // equal names keep the controller's order.
            var orderedBelderixSoftware = versionOverviewController.BelderixSoftware.OrderBy(item => item.Name);

            foreach (var software in orderedBelderixSoftware)
            {
                // Every child's Tag is the group caption, the same as its parent's, so any node's
                // Tag tells which group it belongs to.
                belderixParentNode.Nodes.Add(GetNode(software.GetNameWithVersion(), Resources.VersionOverviewParentNodeBelderixProducts));
            }

            // Expanded before it is added, so the group shows open.
            belderixParentNode.Expand();

            tvSoftware.Nodes.Add(belderixParentNode);
        }

        private void AddAutodeskNode()
        {
            var autodeskParentNode = GetNode(Resources.VersionOverviewParentNodeAutodeskProducts, Resources.VersionOverviewParentNodeAutodeskProducts);
            
            var orderedAutodeskSoftware = versionOverviewController.AutodeskSoftware.OrderBy(item => item.Name);

            foreach (var software in orderedAutodeskSoftware)
            {
                var softwareNode = GetNode(software.GetNameWithVersion(), Resources.VersionOverviewParentNodeAutodeskProducts);
                autodeskParentNode.Nodes.Add(softwareNode);
            }

            autodeskParentNode.Expand();

            tvSoftware.Nodes.Add(autodeskParentNode);
        }

        private void AddOracleNode()
        {
            var oracleNode = GetNode(Resources.VersionOverviewParentNodeOracle, Resources.VersionOverviewParentNodeOracle);
            // The Oracle group always has exactly two children, for example "Server-Version : "
            // followed by whatever the controller returns.
            oracleNode.Nodes.Add(GetNode($"Server-Version : {versionOverviewController.OracleServerVersion}", Resources.VersionOverviewParentNodeOracle));
            oracleNode.Nodes.Add(GetNode($"Client-Version : {versionOverviewController.OracleClientVersion}", Resources.VersionOverviewParentNodeOracle));

            oracleNode.Expand();

            tvSoftware.Nodes.Add(oracleNode);
        }

        private TreeNode GetNode(string text, string tag)
        {
            return new TreeNode
            {
                Text = text,
                Tag = tag,
            };
        }

        private void BtnHTML_Click(object sender, EventArgs e)
        {
            try
            {
                var fileSaveHelper = new FileSaveHelperDesktop(FileSaveType.HTML, "VersionOverview");

                // A cancelled dialog is turned into FileNotFoundException so it reaches the
                // "aborted" message instead of the "failed" one.
                if (!fileSaveHelper.SaveDialog(out var path))
                    throw new FileNotFoundException();

                // Encoding.UTF8 makes File.WriteAllText write a byte order mark before the report.
                File.WriteAllText(path, versionOverviewController.GetHtmlReport(false), Encoding.UTF8);
            }
            catch (FileNotFoundException)
            {
                Application.MessageBox(Resources.VersionOverviewHtmlExportAborted, Resources.genModulName);
            }
            catch
            {
                // Any other exception, from building the report or writing the file, shows the
                // failure message.
                Application.MessageBox(Resources.VersionOverviewHtmlExportFailed, Resources.genModulName);
            }
        }

        private void BtnMail_Click(object sender, EventArgs e)
        {
            // A new sender is made on each click and given the shared controller.
            var versionOverviewEmailSender = new VersionOverviewEmailSender();
            versionOverviewEmailSender.Send(versionOverviewController);
        }
    }
}
