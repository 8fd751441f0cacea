/*
 * Shows overview data for the current connection as a tree on an options page, in four views
 * chosen by radio buttons, and lets the admin flag of users be switched from a right-click menu.
 * When the page is first activated or reset, it builds a DocumentOverviewController from
 * Application.Connection and fills the tree with the total view. If there is no connection, it
 * shows a single error node instead. Every radio click and every admin change refills the tree
 * through the controller's FillTreeView. The admin handlers write to TB_USER, reload the meta
 * tables and replace the controller so the users view shows the new state. The export buttons pass
 * the current controller to the HTML or Excel writer.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Button = System.Windows.Forms.Button;
using Label = System.Windows.Forms.Label;
using TreeView = System.Windows.Forms.TreeView;
using TreeNode = System.Windows.Forms.TreeNode;
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Desktop;
using Autodesk.Map.IM.ImageResources;
using Autodesk.Map.IM.ImageResources.Desktop;
using Autodesk.Map.IM.ImageResources.Tiff;
using Autodesk.Gis.Map.HiPPI;

using BELDERIX.API.Core.ImageResources;
using BELDERIX.IM.DORVIVIO.BOXtools.Functions;
using log4net;

namespace BELDERIX.IM.DORVIVIO.BOXtools.DocumentOverview
{
    public class AppOptPageDocumentOverview: ApplicationOptionPage
    {
        // Logger
        private ILog logger;

        // Klassen
        private DocumentOverviewController docOverviewController;

        // Kontextmenü für RightClick auf einen User in der Übersicht
        private ContextMenuStrip treeUserMenu = new ContextMenuStrip();

        public AppOptPageDocumentOverview()
        {
            this.InitializeComponent();
            // Declares the designer baseline as the standard DPI so that AutoScaleMode.Dpi scales
            // the layout from there to the screen's actual DPI.
            this.AutoScaleDimensions = new SizeF(ControlHiPPIHelper.StandardDPIX, ControlHiPPIHelper.StandardDPIY);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.PerformLayout();

            this.Load += new EventHandler(this.ApplicationOptionPage_Load);
            this.ActivatedFirstTime += new EventHandler(this.ApplicationOptionPage_ActivatedFirstTime);
            this.Reset += new EventHandler(this.ApplicationOptionPage_Reset);
            // A right click also selects the clicked node, because both admin handlers read
            // SelectedNode and would otherwise act on whatever node was selected before.
            this.trVie_Overview.NodeMouseClick += (s, args) => { if (args.Button == MouseButtons.Right) this.trVie_Overview.SelectedNode = args.Node; };

            //Menue der rechten Maus in der Übersicht
            treeUserMenu.Items.Add(Properties.Resources.DocOverviewMenuItemAddAdminTitle, null, treeUserSetAdmin_Click);
            treeUserMenu.Items.Add(Properties.Resources.DocOverviewMenuItemRemoveAdminTitle, null, treeUserUnsetAdmin_Click);

            //Buttonbilder setzen
            ExportHTMLButton.Image = ImageFactory.GetImage(ImageNames.Numbers16, false);
            ExportExcelButton.Image = ImageFactory.GetImage(ImageNames.Numbers16, false);
            //Icons für Topobase-Einstellungen
            trVie_Overview.ImageList = ImageListProvider.GetImageList((int)(16 * Autodesk.Gis.Map.HiPPI.HiDpi.GetDpiScalingValue()));
        }
        
        public sealed override bool LicenseAvailable()
        {
            var boxtoolAssembly = this.GetType().Assembly;
            string product = boxtoolAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            // The null-conditional yields a null title when no product matches the assembly's
            // product name.
            var productName = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(product)?.Title;
            
            return IM.API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(boxtoolAssembly, productName, Properties.Resources.genModulName);
        }

        private void ApplicationOptionPage_Load(object sender, System.EventArgs e)
        {
            this.logger = LogManager.GetLogger(this.GetType());
            this.Text = BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.DocOverviewAdminMenuTitle;
        }

        private void ApplicationOptionPage_ActivatedFirstTime(object sender, System.EventArgs e)
        {
            // Without a connection the controller is never created, so the radio buttons will not
            // change the tree either.
            if (Application.Connection == null)
            {
                TreeNode error = new TreeNode();
                error.Text = Properties.Resources.genTreeNodeErrorText;
                error.ImageIndex = TiffImageListProvider.GetImageIndex(TiffNames.MapError16);
                error.SelectedImageIndex = TiffImageListProvider.GetImageIndex(TiffNames.MapError16);
                error.Expand();
                this.trVie_Overview.Nodes.Add(error);
                this.trVie_Overview.Refresh();
            }
            else
            {
                docOverviewController = new DocumentOverviewController(Application.Connection, treeUserMenu, logger);
                SetIntialView();
            }
        }

        private void ApplicationOptionPage_Reset(object sender, System.EventArgs e)
        {
            if (Application.Connection == null)
            {
                TreeNode error = new TreeNode();
                error.Text = Properties.Resources.genTreeNodeErrorText;
                error.ImageIndex = TiffImageListProvider.GetImageIndex(TiffNames.MapError16);
                error.SelectedImageIndex = TiffImageListProvider.GetImageIndex(TiffNames.MapError16);
                error.Expand();
                this.trVie_Overview.Nodes.Add(error);
                this.trVie_Overview.Refresh();
            }
            else
            {
                // The meta tables are reloaded before the new controller is built, so the refilled
                // tree reflects the current database state.
                Application.Connection.LoadMetaTables();
                docOverviewController = new DocumentOverviewController(Application.Connection, treeUserMenu, logger);
                this.trVie_Overview.Nodes.Clear();
                SetIntialView();
            }
        }

        // Anfangsansicht: Gesamtübersicht
        private void SetIntialView()
        {
            SetRadioButtons(DocumentOverviewType.Total);
            TreeViewFill(DocumentOverviewType.Total);
        }

        // RadioButton Events die unterschiedliche Übersichten erzeugen
        private void raBut_Total_Click(object sender, System.EventArgs e)
        {
            SetRadioButtons(DocumentOverviewType.Total);
            TreeViewFill(DocumentOverviewType.Total);
        }

        private void raBut_Workspace_Click(object sender, System.EventArgs e)
        {
            SetRadioButtons(DocumentOverviewType.Workspace);
            TreeViewFill(DocumentOverviewType.Workspace);
        }

        private void raBut_Document_Click(object sender, System.EventArgs e)
        {
            SetRadioButtons(DocumentOverviewType.Document);
            TreeViewFill(DocumentOverviewType.Document);
        }

        private void raBut_Users_Click(object sender, System.EventArgs e)
        {
            SetRadioButtons(DocumentOverviewType.Users);
            TreeViewFill(DocumentOverviewType.Users);
        }

        // Setzt alle RadioButtons zurück und markiert den, der zur aktuellen Ansicht gehört, damit immer nur eine Ansicht gewählt ist.
        private void SetRadioButtons(DocumentOverviewType docOverviewType)
        {

            // Every button is cleared first so that exactly one stays checked after the switch. An
            // unknown type leaves none checked.
            this.raBut_Overview.Checked = false;
            this.raBut_Workspace.Checked = false;
            this.raBut_Document.Checked = false;
            this.raBut_Users.Checked = false;

            switch (docOverviewType)
            {
                case DocumentOverviewType.Total:
                    this.raBut_Overview.Checked = true;
                    break;
                case DocumentOverviewType.Workspace:
                    this.raBut_Workspace.Checked = true;
                    break;
                case DocumentOverviewType.Document:
                    this.raBut_Document.Checked = true;
                    break;
                case DocumentOverviewType.Users:
                    this.raBut_Users.Checked = true;
                    break;
                default:
                    break;
            }
        }

        // Methode die einen TreeView mit den Daten der Übersichten befüllen kann. Je nachdem, welche Ansicht aufgerufen ist
        internal void TreeViewFill(DocumentOverviewType docOverviewType)
        {
            // Returns early before a controller exists, so the tree keeps whatever it currently
            // shows.
            if (docOverviewController == null)
            {
                return;
            }

            this.trVie_Overview.CheckBoxes = false;
            this.trVie_Overview.Nodes.Clear();

            List<TreeNode> Nodes = docOverviewController.FillTreeView(docOverviewType);

            // An empty result is shown as the same error node used when there is no connection,
            // never as an empty tree.
            if (Nodes.Count > 0)
            {
                foreach (TreeNode Node in Nodes)
                {
                    this.trVie_Overview.Nodes.Add(Node);
                }
            }
            else
            {
                TreeNode error = new TreeNode();
                error.Text = Properties.Resources.genTreeNodeErrorText;
                error.ImageIndex = TiffImageListProvider.GetImageIndex(TiffNames.MapError16);
                error.SelectedImageIndex = TiffImageListProvider.GetImageIndex(TiffNames.MapError16);
                error.Expand();
                this.trVie_Overview.Nodes.Add(error);
            }

            this.trVie_Overview.Refresh();
        }

        // User zum Admin machen
        private void treeUserSetAdmin_Click(object sender, EventArgs e)
        {
            // The node's Text holds the displayed description, Tag holds the user ID and
            // ToolTipText identifies special accounts.
            string userDescription = this.trVie_Overview.SelectedNode.Text;
            string userId = this.trVie_Overview.SelectedNode.Tag.ToString();
            string toolTipText = this.trVie_Overview.SelectedNode.ToolTipText;

            // Nodes whose tooltip is "Administrator" or "Topobase" are never changed. The user
            // only gets a message.
            if ((toolTipText == "Administrator") || (toolTipText == "Topobase"))
            {
                string mesg = string.Format(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.DocOverviewMsgAdministratorTopobase, userDescription);
                Application.MessageBox(mesg, BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.DocOverviewMsgBoxTitel);
            }
            else if (userDescription.Contains("(Admin)"))
            {
                string mesg = string.Format(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.DocOverviewMsgAdmin, userDescription);
                Application.MessageBox(mesg, BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.DocOverviewMsgBoxTitel);
            }
            else
            {
                // Single quotes in the ID are doubled to fit inside the SQL string literal. For
                // example, an ID of a'b becomes 'a''b'.
                new Command("UPDATE TB_USER set ISADMIN = 1 WHERE ID = '" + userId.Replace("'", "''") + "'", Application.Connection).ExecuteNonQuery();
            }
            
            // Runs after each of the three branches, including those that only showed a message,
            // so the users view is always rebuilt.
            Application.Connection.LoadMetaTables();
            docOverviewController = new DocumentOverviewController(Application.Connection, treeUserMenu, logger);
            TreeViewFill(DocumentOverviewType.Users);
        }

        // Admin zum User machen
        private void treeUserUnsetAdmin_Click(object sender, EventArgs e)
        {
            string userDescription = this.trVie_Overview.SelectedNode.Text;
            string userId = this.trVie_Overview.SelectedNode.Tag.ToString();
            string toolTipText = this.trVie_Overview.SelectedNode.ToolTipText;

            // Same special-account check as when setting admin.
            if ((toolTipText == "Administrator") || (toolTipText == "Topobase"))
            {
                string mesg = string.Format(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.DocOverviewMsgAdministratorTopobase, userDescription);
                Application.MessageBox(mesg, BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.DocOverviewMsgBoxTitel);
            }
            else if (userDescription.Contains("(Benutzer)"))
            {
                string mesg = string.Format(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.DocOverviewMsgBenuzer, userDescription);
                Application.MessageBox(mesg, BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.DocOverviewMsgBoxTitel);
            }
            else
            {
                // Same quoting as when setting admin, but clears the flag.
                new Command("UPDATE TB_USER set ISADMIN = 0 WHERE ID = '" + userId.Replace("'", "''") + "'", Application.Connection).ExecuteNonQuery();
            }
            // As in the set handler, the reload and rebuild happen whatever branch was taken, and
            // the view switches to users.
            Application.Connection.LoadMetaTables();
            docOverviewController = new DocumentOverviewController(Application.Connection, treeUserMenu, logger);
            TreeViewFill(DocumentOverviewType.Users);
        }

        // Export-Events

        // HTML-Button Events
        private void ExportHTML_Click(object sender, EventArgs e)
        {
            // The writer receives the page's current controller and the application, and reports
            // through the callback, which shows each message in a box titled with the module name.
            var htmlBuilder = new DocumentOverviewHTMLWriter();
            htmlBuilder.Write(docOverviewController, Application, (string message) =>
            {
                Application.MessageBox(message, Properties.Resources.genModulName);
            });
        }

        // Excel-Button Events
        private void ExportExcel_Click(object sender, EventArgs e)
        {
            // Same flow as the HTML export, using the Excel writer.
            var excelBuilder = new DocumentOverviewExcelWriter();
            excelBuilder.Write(docOverviewController, Application, (string message) =>
            {
                Application.MessageBox(message, Properties.Resources.genModulName);
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the controls are created and their positions and texts are
        /// applied from the resources, then resumed once at the end. The radio buttons react to
        /// Click, not CheckedChanged, so clicking the already checked view still refills the tree.
        /// raBut_Overview starts checked to match the initial total view.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AppOptPageDocumentOverview));
            this.LabelDialogTitle = new Label();
            this.grBo_select = new GroupBox();
            this.raBut_Document = new RadioButton();
            this.raBut_Workspace = new RadioButton();
            this.raBut_Users = new RadioButton();
            this.raBut_Overview = new RadioButton();
            this.grBo_overview = new GroupBox();
            this.trVie_Overview = new TreeView();
            this.ExportHTMLButton = new Button();
            this.ExportExcelButton = new Button();
            this.grBo_select.SuspendLayout();
            this.grBo_overview.SuspendLayout();
            this.SuspendLayout();
            // 
            // LabelDialogTitle
            // 
            resources.ApplyResources(this.LabelDialogTitle, "LabelDialogTitle");
            this.LabelDialogTitle.Name = "LabelDialogTitle";
            // 
            // grBo_select
            // 
            this.grBo_select.Controls.Add(this.raBut_Document);
            this.grBo_select.Controls.Add(this.raBut_Workspace);
            this.grBo_select.Controls.Add(this.raBut_Users);
            this.grBo_select.Controls.Add(this.raBut_Overview);
            resources.ApplyResources(this.grBo_select, "grBo_select");
            this.grBo_select.Name = "grBo_select";
            this.grBo_select.TabStop = false;
            // 
            // raBut_Document
            // 
            resources.ApplyResources(this.raBut_Document, "raBut_Document");
            this.raBut_Document.Name = "raBut_Document";
            this.raBut_Document.Click += new EventHandler(this.raBut_Document_Click);
            // 
            // raBut_Workspace
            // 
            resources.ApplyResources(this.raBut_Workspace, "raBut_Workspace");
            this.raBut_Workspace.Name = "raBut_Workspace";
            this.raBut_Workspace.Click += new EventHandler(this.raBut_Workspace_Click);
            // 
            // raBut_Users
            // 
            resources.ApplyResources(this.raBut_Users, "raBut_Users");
            this.raBut_Users.Name = "raBut_Users";
            this.raBut_Users.Click += new EventHandler(this.raBut_Users_Click);
            // 
            // raBut_Overview
            // 
            this.raBut_Overview.Checked = true;
            resources.ApplyResources(this.raBut_Overview, "raBut_Overview");
            this.raBut_Overview.Name = "raBut_Overview";
            this.raBut_Overview.TabStop = true;
            this.raBut_Overview.Click += new EventHandler(this.raBut_Total_Click);
            // 
            // grBo_overview
            // 
            this.grBo_overview.Controls.Add(this.trVie_Overview);
            this.grBo_overview.Controls.Add(this.ExportHTMLButton);
            this.grBo_overview.Controls.Add(this.ExportExcelButton);
            resources.ApplyResources(this.grBo_overview, "grBo_overview");
            this.grBo_overview.Name = "grBo_overview";
            this.grBo_overview.TabStop = false;
            // 
            // trVie_Overview
            // 
            resources.ApplyResources(this.trVie_Overview, "trVie_Overview");
            this.trVie_Overview.Name = "trVie_Overview";
            // 
            // ExportHTMLButton
            // 
            resources.ApplyResources(this.ExportHTMLButton, "ExportHTMLButton");
            this.ExportHTMLButton.Name = "ExportHTMLButton";
            this.ExportHTMLButton.Click += new EventHandler(this.ExportHTML_Click);
            // 
            // ExportExcelButton
            // 
            resources.ApplyResources(this.ExportExcelButton, "ExportExcelButton");
            this.ExportExcelButton.Name = "ExportExcelButton";
            this.ExportExcelButton.Click += new EventHandler(this.ExportExcel_Click);
            // 
            // AppOptPageDocumentOverview
            // 
            this.Controls.Add(this.LabelDialogTitle);
            this.Controls.Add(this.grBo_select);
            this.Controls.Add(this.grBo_overview);
            this.Name = "AppOptPageDocumentOverview";
            resources.ApplyResources(this, "$this");
            this.grBo_select.ResumeLayout(false);
            this.grBo_overview.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private IContainer components;
        private Label LabelDialogTitle;
        private GroupBox grBo_select;
        private GroupBox grBo_overview;
        private TreeView trVie_Overview;
        private RadioButton raBut_Document;
        private RadioButton raBut_Workspace;
        private RadioButton raBut_Users;
        private RadioButton raBut_Overview;
        private Button ExportHTMLButton;
        private Button ExportExcelButton;
    }
}
