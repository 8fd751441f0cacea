using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BELDERIX.IM.API.Modules.VersionOverview
{
    public class VersionOverview : Form
    {
        #region Interface

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="VersionOverview"/>-Klasse.
        /// </summary>
        public VersionOverview()
        {
            InitializeComponent();
        }

        #endregion Interface

        #region Nicht-öffentliche Methoden

        private void VersionOverview_Load(
            object sender,
            System.EventArgs e
        )
        {
            Text = Modules.Properties.Resources.VersionOverviewMapPageTitle;

            versionOverviewController = new VersionOverviewController(Autodesk.Map.IM.Forms.Application.Active);

            LoadLabels();
            FillTreeView();
        }

        private void LoadLabels()
        {
            licenseComputerLabel.Text = versionOverviewController.ComputerId;
            licenseBelderixIdLabel.Text = versionOverviewController.BelderixId;
            licenseHardwareIdLabel.Text = versionOverviewController.HardwareId;

            pcInfoWindowsLabel.Text = versionOverviewController.WindowsVersion;
            pcInfoOsArchLabel.Text = versionOverviewController.OsArchitecture;
            pcInfoUserNameLabel.Text = versionOverviewController.UserName;
            pcInfoComputerNameLabel.Text = versionOverviewController.ComputerName;
        }

        public void FillTreeView()
        {
            tvSoftware.CheckBoxes = false;
            tvSoftware.Nodes.Clear();

            AddBelderixNode();
            AddAutodeskNode();
            AddOracleNode();

            tvSoftware.Refresh();
        }

        private void AddBelderixNode()
        {
            TreeNode newParentNode = GetNode(
                    Modules.Properties.Resources.VersionOverviewParentNodeBelderixProducts,
                    Modules.Properties.Resources.VersionOverviewParentNodeBelderixProducts
                );

            foreach (var product in versionOverviewController
                .BelderixSoftware
                .OrderBy(item => item.Name))
            {
                newParentNode.Nodes.Add(GetNode(
                        product.GetNameWithVersion(),
                        Modules.Properties.Resources.VersionOverviewParentNodeBelderixProducts
                    ));
            }

            newParentNode.Expand();
            tvSoftware.Nodes.Add(newParentNode);
        }

        private void AddAutodeskNode()
        {
            TreeNode newParentNode = GetNode(
                    Modules.Properties.Resources.VersionOverviewParentNodeAutodeskProducts,
                    Modules.Properties.Resources.VersionOverviewParentNodeAutodeskProducts
                );

            foreach (var product in versionOverviewController
                .AutodeskSoftware
                .OrderBy(item => item.Name))
            {
                TreeNode productNode = GetNode(
                        product.GetNameWithVersion(),
                        Modules.Properties.Resources.VersionOverviewParentNodeAutodeskProducts
                    );

                newParentNode.Nodes.Add(productNode);
            }

            newParentNode.Expand();
            tvSoftware.Nodes.Add(newParentNode);
        }

        private void AddOracleNode()
        {
            TreeNode newParentNode = GetNode(
                    Modules.Properties.Resources.VersionOverviewParentNodeOracle,
                    Modules.Properties.Resources.VersionOverviewParentNodeOracle
                );

            newParentNode.Nodes.Add(GetNode(
                    string.Format("Server-Version : {0}", versionOverviewController.OracleServerVersion),
                    Modules.Properties.Resources.VersionOverviewParentNodeOracle
                ));

            newParentNode.Nodes.Add(GetNode(
                    string.Format("Client-Version : {0}", versionOverviewController.OracleClientVersion),
                    Modules.Properties.Resources.VersionOverviewParentNodeOracle
                ));

            newParentNode.Expand();
            tvSoftware.Nodes.Add(newParentNode);
        }

        private TreeNode GetNode(
            string text,
            string tag
        )
        {
            return new TreeNode
            {
                Text = text,
                Tag = tag
            };
        }

        private void BtnCreateHTML_Click(
            object sender,
            System.EventArgs e
        )
        {
            try
            {
                var filePath = string.Empty;

                var saver = new BELDERIX.API.Core.DataExporter.FileSaveHelperDesktop(
                    BELDERIX.API.Core.DataExporter.FileSaveType.HTML,
                    "VersionOverview"
                );

                if (!saver.SaveDialog(out filePath))
                {
                    throw new System.IO.FileNotFoundException();
                }

                System.IO.File.WriteAllText(
                    filePath,
                    versionOverviewController.GetHtmlReport(false),
                    System.Text.Encoding.UTF8
                );
            }
            catch (System.IO.FileNotFoundException)
            {
                Autodesk.Map.IM.Forms.Application.Active.MessageBox(
                    Modules.Properties.Resources.VersionOverviewHtmlExportAborted,
                    Modules.Properties.Resources.genModulName
                );
            }
            catch
            {
                Autodesk.Map.IM.Forms.Application.Active.MessageBox(
                    Modules.Properties.Resources.VersionOverviewHtmlExportFailed,
                    Modules.Properties.Resources.genModulName
                );
            }
        }

        private void BtnMail_Click(
            object sender,
            System.EventArgs e
        )
        {
            var emailSender = new VersionOverviewEmailSender();

            emailSender.Send(versionOverviewController);
        }

        #endregion Nicht-öffentliche Methoden

        #region UI-Elemente

        /// <summary>
        /// Bereinigt alle verwendeten Ressourcen.
        /// </summary>
        protected override void Dispose(
            bool disposing
        )
        {
            if (disposing
             && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(VersionOverview));

            tvSoftware = new TreeView();

            btnMail = new Button();
            btnCreateHTML = new Button();
            groBo_LicenseInfos = new GroupBox();
            licenseHardwareIdLabel = new Label();
            licenseBelderixIdLabel = new Label();
            licenseComputerLabel = new Label();
            licenseHardwareIdTitleLabel = new Label();
            licenseBelderixIdTitleLabel = new Label();
            licenseComputerIdTitleLabel = new Label();
            groBo_PcInfos = new GroupBox();
            pcInfoWindowsLabel = new Label();
            pcInfoWindowsTitleLabel = new Label();
            pcInfoOsArchLabel = new Label();
            pcInfoOsArchTitleLabel = new Label();
            pcInfoUserNameLabel = new Label();
            pcInfoUserNameTitleLabel = new Label();
            pcInfoComputerNameLabel = new Label();
            pcInfoComputerNameTitleLabel = new Label();
            groBo_SoftwareView = new GroupBox();
            groBo_LicenseInfos.SuspendLayout();
            groBo_PcInfos.SuspendLayout();
            groBo_SoftwareView.SuspendLayout();
            SuspendLayout();
            // 
            // tvSoftware
            // 
            tvSoftware.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            tvSoftware.Location = new System.Drawing.Point(8, 19);
            tvSoftware.Name = "tvSoftware";
            tvSoftware.Size = new System.Drawing.Size(745, 355);
            tvSoftware.TabIndex = 0;
            // 
            // btnMail
            // 
            btnMail.Anchor = AnchorStyles.None;
            btnMail.Image = ((System.Drawing.Image)(resources.GetObject("btnMail.Image")));
            btnMail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMail.Location = new System.Drawing.Point(622, 514);
            btnMail.Name = "btnMail";
            btnMail.Size = new System.Drawing.Size(150, 30);
            btnMail.TabIndex = 1;
            btnMail.Text = "E-Mail verfassen";
            btnMail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnMail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnMail.UseVisualStyleBackColor = true;
            btnMail.Click += new System.EventHandler(BtnMail_Click);
            // 
            // btnCreateHTML
            // 
            btnCreateHTML.Anchor = AnchorStyles.None;
            btnCreateHTML.Image = ((System.Drawing.Image)(resources.GetObject("btnCreateHTML.Image")));
            btnCreateHTML.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnCreateHTML.Location = new System.Drawing.Point(13, 514);
            btnCreateHTML.Name = "btnCreateHTML";
            btnCreateHTML.Size = new System.Drawing.Size(150, 30);
            btnCreateHTML.TabIndex = 2;
            btnCreateHTML.Text = "Speichern (HTML)";
            btnCreateHTML.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnCreateHTML.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnCreateHTML.UseVisualStyleBackColor = true;
            btnCreateHTML.Click += new System.EventHandler(BtnCreateHTML_Click);
            // 
            // groBo_LicenseInfos
            // 
            groBo_LicenseInfos.Controls.Add(licenseHardwareIdLabel);
            groBo_LicenseInfos.Controls.Add(licenseBelderixIdLabel);
            groBo_LicenseInfos.Controls.Add(licenseComputerLabel);
            groBo_LicenseInfos.Controls.Add(licenseHardwareIdTitleLabel);
            groBo_LicenseInfos.Controls.Add(licenseBelderixIdTitleLabel);
            groBo_LicenseInfos.Controls.Add(licenseComputerIdTitleLabel);
            groBo_LicenseInfos.Location = new System.Drawing.Point(12, 12);
            groBo_LicenseInfos.Name = "groBo_LicenseInfos";
            groBo_LicenseInfos.Size = new System.Drawing.Size(377, 110);
            groBo_LicenseInfos.TabIndex = 3;
            groBo_LicenseInfos.TabStop = false;
            groBo_LicenseInfos.Text = "Lizenz-Informationen:";
            // 
            // licenseHardwareIdLabel
            // 
            licenseHardwareIdLabel.AutoSize = true;
            licenseHardwareIdLabel.Location = new System.Drawing.Point(95, 54);
            licenseHardwareIdLabel.Name = "licenseHardwareIdLabel";
            licenseHardwareIdLabel.Size = new System.Drawing.Size(101, 13);
            licenseHardwareIdLabel.TabIndex = 7;
            licenseHardwareIdLabel.Text = "kein Wert gefunden";
            // 
            // licenseBelderixIdLabel
            // 
            licenseBelderixIdLabel.AutoSize = true;
            licenseBelderixIdLabel.Location = new System.Drawing.Point(95, 22);
            licenseBelderixIdLabel.Name = "licenseBelderixIdLabel";
            licenseBelderixIdLabel.Size = new System.Drawing.Size(101, 13);
            licenseBelderixIdLabel.TabIndex = 6;
            licenseBelderixIdLabel.Text = "kein Wert gefunden";
            // 
            // licenseComputerLabel
            // 
            licenseComputerLabel.AutoSize = true;
            licenseComputerLabel.Location = new System.Drawing.Point(95, 38);
            licenseComputerLabel.Name = "licenseComputerLabel";
            licenseComputerLabel.Size = new System.Drawing.Size(101, 13);
            licenseComputerLabel.TabIndex = 5;
            licenseComputerLabel.Text = "kein Wert gefunden";
            // 
            // licenseHardwareIdTitleLabel
            // 
            licenseHardwareIdTitleLabel.AutoSize = true;
            licenseHardwareIdTitleLabel.Location = new System.Drawing.Point(6, 54);
            licenseHardwareIdTitleLabel.Name = "licenseHardwareIdTitleLabel";
            licenseHardwareIdTitleLabel.Size = new System.Drawing.Size(61, 13);
            licenseHardwareIdTitleLabel.TabIndex = 4;
            licenseHardwareIdTitleLabel.Text = "Hardware-ID:";
            // 
            // licenseBelderixIdTitleLabel
            // 
            licenseBelderixIdTitleLabel.AutoSize = true;
            licenseBelderixIdTitleLabel.Location = new System.Drawing.Point(6, 22);
            licenseBelderixIdTitleLabel.Name = "licenseBelderixIdTitleLabel";
            licenseBelderixIdTitleLabel.Size = new System.Drawing.Size(80, 13);
            licenseBelderixIdTitleLabel.TabIndex = 1;
            licenseBelderixIdTitleLabel.Text = "BELDERIX-ID:";
            // 
            // licenseComputerIdTitleLabel
            // 
            licenseComputerIdTitleLabel.AutoSize = true;
            licenseComputerIdTitleLabel.Location = new System.Drawing.Point(6, 38);
            licenseComputerIdTitleLabel.Name = "licenseComputerIdTitleLabel";
            licenseComputerIdTitleLabel.Size = new System.Drawing.Size(67, 13);
            licenseComputerIdTitleLabel.TabIndex = 0;
            licenseComputerIdTitleLabel.Text = "Computer-ID:";
            // 
            // groBo_PcInfos
            // 
            groBo_PcInfos.Controls.Add(pcInfoWindowsLabel);
            groBo_PcInfos.Controls.Add(pcInfoOsArchLabel);
            groBo_PcInfos.Controls.Add(pcInfoOsArchTitleLabel);
            groBo_PcInfos.Controls.Add(pcInfoUserNameLabel);
            groBo_PcInfos.Controls.Add(pcInfoUserNameTitleLabel);
            groBo_PcInfos.Controls.Add(pcInfoComputerNameLabel);
            groBo_PcInfos.Controls.Add(pcInfoComputerNameTitleLabel);
            groBo_PcInfos.Controls.Add(pcInfoWindowsTitleLabel);
            groBo_PcInfos.Location = new System.Drawing.Point(395, 12);
            groBo_PcInfos.Name = "groBo_PcInfos";
            groBo_PcInfos.Size = new System.Drawing.Size(377, 110);
            groBo_PcInfos.TabIndex = 4;
            groBo_PcInfos.TabStop = false;
            groBo_PcInfos.Text = "PC Informationen:";
            // 
            // pcInfoWindowsLabel
            // 
            pcInfoWindowsLabel.AutoSize = true;
            pcInfoWindowsLabel.Location = new System.Drawing.Point(118, 22);
            pcInfoWindowsLabel.Name = "pcInfoWindowsLabel";
            pcInfoWindowsLabel.Size = new System.Drawing.Size(101, 13);
            pcInfoWindowsLabel.TabIndex = 7;
            pcInfoWindowsLabel.Text = "kein Wert gefunden";
            // 
            // pcInfoWindowsTitleLabel
            // 
            pcInfoWindowsTitleLabel.AutoSize = true;
            pcInfoWindowsTitleLabel.Location = new System.Drawing.Point(6, 22);
            pcInfoWindowsTitleLabel.Name = "pcInfoWindowsTitleLabel";
            pcInfoWindowsTitleLabel.Size = new System.Drawing.Size(92, 13);
            pcInfoWindowsTitleLabel.TabIndex = 0;
            pcInfoWindowsTitleLabel.Text = "Windows-Version:";
            // 
            // pcInfoOsArchLabel
            // 
            pcInfoOsArchLabel.AutoSize = true;
            pcInfoOsArchLabel.Location = new System.Drawing.Point(118, 38);
            pcInfoOsArchLabel.Name = "pcInfoOsArchLabel";
            pcInfoOsArchLabel.Size = new System.Drawing.Size(101, 13);
            pcInfoOsArchLabel.TabIndex = 6;
            pcInfoOsArchLabel.Text = "kein Wert gefunden";
            // 
            // pcInfoOsArchTitleLabel
            // 
            pcInfoOsArchTitleLabel.AutoSize = true;
            pcInfoOsArchTitleLabel.Location = new System.Drawing.Point(6, 38);
            pcInfoOsArchTitleLabel.Name = "pcInfoOsArchTitleLabel";
            pcInfoOsArchTitleLabel.Size = new System.Drawing.Size(106, 13);
            pcInfoOsArchTitleLabel.TabIndex = 1;
            pcInfoOsArchTitleLabel.Text = "Prozessorarchitektur:";
            // 
            // pcInfoUserNameLabel
            // 
            pcInfoUserNameLabel.AutoSize = true;
            pcInfoUserNameLabel.Location = new System.Drawing.Point(118, 54);
            pcInfoUserNameLabel.Name = "pcInfoUserNameLabel";
            pcInfoUserNameLabel.Size = new System.Drawing.Size(101, 13);
            pcInfoUserNameLabel.TabIndex = 6;
            pcInfoUserNameLabel.Text = "kein Wert gefunden";
            // 
            // pcInfoUserNameTitleLabel
            // 
            pcInfoUserNameTitleLabel.AutoSize = true;
            pcInfoUserNameTitleLabel.Location = new System.Drawing.Point(6, 54);
            pcInfoUserNameTitleLabel.Name = "pcInfoUserNameTitleLabel";
            pcInfoUserNameTitleLabel.Size = new System.Drawing.Size(106, 13);
            pcInfoUserNameTitleLabel.TabIndex = 1;
            pcInfoUserNameTitleLabel.Text = "Benutzername:";
            // 
            // pcInfoComputerNameLabel
            // 
            pcInfoComputerNameLabel.AutoSize = true;
            pcInfoComputerNameLabel.Location = new System.Drawing.Point(118, 70);
            pcInfoComputerNameLabel.Name = "pcInfoComputerNameLabel";
            pcInfoComputerNameLabel.Size = new System.Drawing.Size(101, 13);
            pcInfoComputerNameLabel.TabIndex = 6;
            pcInfoComputerNameLabel.Text = "kein Wert gefunden";
            // 
            // pcInfoComputerNameTitleLabel
            // 
            pcInfoComputerNameTitleLabel.AutoSize = true;
            pcInfoComputerNameTitleLabel.Location = new System.Drawing.Point(6, 70);
            pcInfoComputerNameTitleLabel.Name = "pcInfoComputerNameTitleLabel";
            pcInfoComputerNameTitleLabel.Size = new System.Drawing.Size(106, 13);
            pcInfoComputerNameTitleLabel.TabIndex = 1;
            pcInfoComputerNameTitleLabel.Text = "Computer Name:";
            // 
            // groBo_SoftwareView
            // 
            groBo_SoftwareView.Controls.Add(tvSoftware);
            groBo_SoftwareView.Location = new System.Drawing.Point(13, 128);
            groBo_SoftwareView.Name = "groBo_SoftwareView";
            groBo_SoftwareView.Size = new System.Drawing.Size(759, 380);
            groBo_SoftwareView.TabIndex = 5;
            groBo_SoftwareView.TabStop = false;
            groBo_SoftwareView.Text = "Installierte Software:";
            // 
            // VersionOverview
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 554);
            Controls.Add(groBo_SoftwareView);
            Controls.Add(groBo_PcInfos);
            Controls.Add(groBo_LicenseInfos);
            Controls.Add(btnCreateHTML);
            Controls.Add(btnMail);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "VersionOverview";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "BELDERIX Versionsübersicht";
            Load += new System.EventHandler(VersionOverview_Load);
            groBo_LicenseInfos.ResumeLayout(false);
            groBo_LicenseInfos.PerformLayout();
            groBo_PcInfos.ResumeLayout(false);
            groBo_PcInfos.PerformLayout();
            groBo_SoftwareView.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion UI-Elemente

        #region Felder

        /// <summary>
        /// Stellt den Controller bereit.
        /// </summary>
        private VersionOverviewController versionOverviewController;

        /// <summary>
        /// Stellt die benötigten Komponenten dar.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private TreeView tvSoftware;

        private Button btnMail;

        private Button btnCreateHTML;

        private GroupBox groBo_LicenseInfos;

        private Label licenseHardwareIdLabel;

        private Label licenseBelderixIdLabel;

        private Label licenseComputerLabel;

        private Label licenseHardwareIdTitleLabel;

        private Label licenseBelderixIdTitleLabel;

        private Label licenseComputerIdTitleLabel;

        private GroupBox groBo_PcInfos;

        private Label pcInfoWindowsLabel;

        private Label pcInfoOsArchLabel;

        private Label pcInfoOsArchTitleLabel;

        private Label pcInfoUserNameLabel;

        private Label pcInfoUserNameTitleLabel;

        private Label pcInfoComputerNameLabel;

        private Label pcInfoComputerNameTitleLabel;

        private Label pcInfoWindowsTitleLabel;

        private GroupBox groBo_SoftwareView;

        #endregion Felder
    }
}
