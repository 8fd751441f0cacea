/*
 * Shows the document's reference rows as a tree grouped by feature class and lets the user
 * publish, unpublish or reassign a row from its context menu. On first activation the page creates
 * a ReferenceRecordsController, loads the rows and builds the tree; Reset reloads and rebuilds it.
 * Each row node keeps the row name in its Tag and its parent keeps the feature class name. Every
 * handler reads these two tags to get the matching item from the controller. After a change only
 * the affected node is restyled, and selecting a node lists its reference attributes.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Reference;
using Autodesk.Map.IM.Forms.Desktop;
using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRowsOverview.Models;
using BELDERIX.IM.DORVIVIO.BOXtools.UI;
using log4net;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LicenseManager = BELDERIX.IM.API.Licensing.LicenseManager;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRowsOverview
{
    public partial class DocOptPageReferenceRowsOverview : DocumentAdminPage
    {
        /// <summary>
        /// Created in ActivatedFirstTime; Reset and every handler use it, so they assume the page
        /// has been activated once.
        /// </summary>
        private ReferenceRecordsController referenceRecordsController;
        private ILog logger;

        #region Init
        public DocOptPageReferenceRowsOverview()
        {
            // InitializeComponent must run first, so that the DPI scaling and PerformLayout below
            // act on the controls it creates.
            this.InitializeComponent();

            this.AutoScaleDimensions = new System.Drawing.SizeF(Autodesk.Map.IM.Forms.ControlHiPPIHelper.StandardDPIX, Autodesk.Map.IM.Forms.ControlHiPPIHelper.StandardDPIY);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.PerformLayout();

            // Load only sets the caption; the controller and tree are built on first activation,
            // and Reset reloads them from the document.
            Load += DocOptPageReferenceRowsOverview_Load;
            ActivatedFirstTime += DocOptPageReferenceRowsOverview_ActivatedFirstTime;
            Reset += DocOptPageReferenceRowsOverview_Reset;
        }

        /// <summary>
        /// Takes the product name from this assembly's AssemblyProductAttribute and looks up that
        /// product's title, which is null if no product of that name is known. Both go with the
        /// module name to the licence manager, whose answer is returned as is.
        /// </summary>
        public override sealed bool LicenseAvailable()
        {
            var asm = GetType().Assembly;
            var asmprod = asm.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var asmtitle = ProductManager.GetInstance().GetProductByName(asmprod)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(asm, asmtitle, Resources.genModulName, false, false);
        }

        private void DocOptPageReferenceRowsOverview_Load(object sender, EventArgs e)
        {
            this.Text = Resources.ReferenceRowsOverview_MenuItemText;
        }

        private void DocOptPageReferenceRowsOverview_ActivatedFirstTime(object sender, EventArgs e)
        {
            logger = LogManager.GetLogger(GetType());
            referenceRecordsController = new ReferenceRecordsController(Document, logger);
            // Order matters: columns are added before any row can be selected, AfterSelect is
            // attached only once here, and rows are loaded before FillTreeView reads them.
            LoadLabels();
            InitListView();
            TreeViewReferenceRows.AfterSelect += ShowDetails;
            referenceRecordsController.LoadReferenceRows();
            FillTreeView();
        }

        private void DocOptPageReferenceRowsOverview_Reset(object sender, EventArgs e)
        {
            // Rebuilds the whole tree, so the earlier expansion and selection give way to a fresh,
            // fully expanded tree.
            referenceRecordsController.LoadReferenceRows();
            FillTreeView();
        }

        #endregion

        #region Methoden

        private void InitListView()
        {
            // Width -2 sizes each column to its header text; ResizeColumns later refits them to
            // the content.
            ListViewReferenceRowDetails.Columns.Add(Resources.AttributeString, -2, HorizontalAlignment.Left);
            ListViewReferenceRowDetails.Columns.Add(Resources.ValueString, -2, HorizontalAlignment.Left);
        }

        private void LoadLabels()
        {
            LabelDialogTitle.Text = Resources.ReferenceRowsOverview_Title;

            GroupBoxReferenceRows.Text = Resources.ReferenceRowsOverview_GroupBoxReferenceRowsText;

            GroupBoxDetails.Text = Resources.ReferenceRowsOverview_LabelReferenceRowDetailsText;

        }

        private void MakeReferenceRowPublic(object sender, EventArgs e)
        {
            // The menu item's Tag is the row node it was made for, so the handler acts on that
            // node even when another node is selected.
            TreeNode node = (TreeNode)((ToolStripMenuItem)sender).Tag;
            string referenceRowName = node.Tag.ToString();
            string featureClassName = node.Parent.Tag.ToString();
            ReferenceRowItem referenceRow = referenceRecordsController.MakeReferenceRowPublic(referenceRowName, featureClassName);
            // A null item means no cached row matched the two names, and the node is left as it
            // was.
            if (referenceRow == null) return;
            UpdateTVNode(node, referenceRow);
        }

        private void MakeReferenceRowPrivate(object sender, EventArgs e)
        {
            TreeNode node = (TreeNode)((ToolStripMenuItem)sender).Tag;
            string referenceRowName = node.Tag.ToString();
            string featureClassName = node.Parent.Tag.ToString();
            ReferenceRowItem referenceRow = referenceRecordsController.MakeReferenceRowPrivate(referenceRowName, featureClassName);
            if (referenceRow == null) return;
            UpdateTVNode(node, referenceRow);
        }

        private void ChangeReferenceRowUser(object sender, EventArgs e)
        {
            TreeNode node = (TreeNode)((ToolStripMenuItem)sender).Tag;
            string referenceRowName = node.Tag.ToString();
            string featureClassName = node.Parent.Tag.ToString();

            // Offers every user name of the system connection; the chosen name is passed on to the
            // controller as it is.
            ChooseOneDialog chooseOne = new ChooseOneDialog(Document.Connection.TBSysConnection.Users.Select(item => item.Name).ToList());
            chooseOne.Caption = Resources.ReferenceRowsOverviewSelectUserCaption;
            chooseOne.InfoText = Resources.ReferenceRowsOverviewSelectUser;
            // Cancelling the dialog leaves the row unchanged.
            if (chooseOne.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            ReferenceRowItem referenceRow = referenceRecordsController.ChangeReferenceRowUser(referenceRowName, featureClassName, chooseOne.SelectedValue);
            if (referenceRow == null) return;
            UpdateTVNode(node, referenceRow);
        }

        private void ShowDetails(object sender, EventArgs e)
        {
            ListViewReferenceRowDetails.Items.Clear();
            // Root nodes have no parent and stand for feature classes, so selecting one leaves the
            // details list empty.
            if (TreeViewReferenceRows.SelectedNode == null || TreeViewReferenceRows.SelectedNode.Parent == null) return;
            string referenceRowName = TreeViewReferenceRows.SelectedNode.Tag.ToString();
            string featureClassName = TreeViewReferenceRows.SelectedNode.Parent.Tag.ToString();

            ReferenceRowItem referenceRowItem = referenceRecordsController.GetReferenceRow(referenceRowName, featureClassName);
            if (referenceRowItem == null) return;

            foreach (Autodesk.Map.IM.Data.Attribute attribute in referenceRowItem.ReferenceRow.ReferenceAttributes)
            {
                AddSettingToListView(attribute);
            }
            ResizeColumns();
        }

        private void ResizeColumns()
        {
            // Fitting to the header and then to the content leaves the content width as each
            // column's final width.
            ListViewReferenceRowDetails.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            ListViewReferenceRowDetails.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
        }

        private void AddSettingToListView(Autodesk.Map.IM.Data.Attribute attribute)
        {
            ListViewItem item = new ListViewItem(new string[] { attribute.Caption, attribute.ValueString });
            item.Tag = attribute;
            ListViewReferenceRowDetails.Items.Add(item);
        }

        private void FillTreeView()
        {
            TreeViewReferenceRows.Nodes.Clear();
            TreeViewReferenceRows.ImageList = TiffImageListProvider.Imagelist;

            string currentFeatureClassName = string.Empty;
            TreeNode currentFeatureClassNode = null;
            bool isFirstItem = true;

            // Both load paths deliver items grouped by feature class, so a new root opens whenever
            // the class name changes. Classes A, A, B give root A with two children and root B
            // with one.
            foreach (ReferenceRowItem referenceRowItem in referenceRecordsController.ReferenceRows)
            {
                // isFirstItem forces a root for the first item even if its class name is empty and
                // so equals the initial currentFeatureClassName.
                if (referenceRowItem.FeatureClassName != currentFeatureClassName | isFirstItem)
                {
                    // Caption X and name Y give the text "X (Y)", while the Tag keeps only the
                    // name that the handlers use for lookups.
                    currentFeatureClassNode = AddTVRootNode($"{referenceRowItem.FeatureClassCaption} ({referenceRowItem.FeatureClassName})", referenceRowItem.FeatureClassName);
                    currentFeatureClassName = referenceRowItem.FeatureClassName;
                    isFirstItem = false;
                }
                AddReferenceRowTVNode(referenceRowItem, currentFeatureClassNode);
            }

            TreeViewReferenceRows.ExpandAll();
            TreeViewReferenceRows.Refresh();
        }

        private void AddReferenceRowTVNode(ReferenceRowItem referenceRow, TreeNode parentNode)
        {
            // The text is set again by UpdateTVNode; the Tag holds the row name that the handlers
            // and ShowDetails read back.
            TreeNode node = CreateTVNode(referenceRow.DisplayString, referenceRow.ReferenceRow.Name);

            AddTVNodeContext(node, Resources.ReferenceRowsOverviewPublish, "makePublic", MakeReferenceRowPublic);
            AddTVNodeContext(node, Resources.ReferenceRowsOverviewUnpublish, "makePrivate", MakeReferenceRowPrivate);
            AddTVNodeContextSeparator(node);
            AddTVNodeContext(node, Resources.ReferenceRowsOverviewAssignUser, "changeUser", ChangeReferenceRowUser);
            // UpdateTVNode must follow the menu items, because it looks up "makePublic" and
            // "makePrivate" by name in the node's context menu.
            UpdateTVNode(node, referenceRow);
            parentNode.Nodes.Add(node);
        }

        private void AddTVNodeContextSeparator(TreeNode node)
        {
            // Each node gets its own menu, created on first use, so a row's items stay tied to
            // that row's node.
            if (node.ContextMenuStrip == null)
            {
                node.ContextMenuStrip = new ContextMenuStrip();
            }
            ToolStripSeparator contextSeparator = new ToolStripSeparator();
            node.ContextMenuStrip.Items.Add(contextSeparator);
        }

        private void AddTVNodeContext(TreeNode node, string contextName, string contextKey, EventHandler eventHandler)
        {
            if (node.ContextMenuStrip == null)
            {
                node.ContextMenuStrip = new ContextMenuStrip();
            }
            ToolStripMenuItem contextUnpublish = new ToolStripMenuItem(contextName);
            contextUnpublish.Name = contextKey;
            // Storing the node on the item is how the click handlers learn which row was clicked.
            contextUnpublish.Tag = node;
            contextUnpublish.Click += eventHandler;
            contextUnpublish.Enabled = true;
            node.ContextMenuStrip.Items.Add(contextUnpublish);
        }

        private TreeNode AddTVRootNode(string nodeName, string nodeTag)
        {
            TreeNode node = CreateTVNode(nodeName, nodeTag);
            TreeViewReferenceRows.Nodes.Add(node);
            return node;
        }

        private TreeNode CreateTVNode(string nodeName, string nodeTag)
        {
            return new TreeNode()
            {
                Text = nodeName,
                Tag = nodeTag
            };
        }

        private void UpdateTVNode(TreeNode node, ReferenceRowItem referenceRowItem)
        {
            node.Text = referenceRowItem.DisplayString;
            // An unlocked icon marks a public row and a locked icon a private one. The selected
            // image is set to the same index so the icon does not change on selection.
            node.ImageIndex = GetImageIndex(referenceRowItem.IsPublic ? "LastUsedUnlock" : "LastUsedLock");
            node.SelectedImageIndex = node.ImageIndex;
            // Private rows owned by someone else appear italic and grey, while public rows and
            // one's own private rows stay regular and black. IsPublic false with IsOwner true
            // gives regular black.
            if (!referenceRowItem.IsPublic && !referenceRowItem.IsOwner)
            {
                node.NodeFont = new Font(TreeViewReferenceRows.Font, FontStyle.Italic);
                node.ForeColor = Color.DarkGray;
            }
            else
            {
                node.NodeFont = new Font(TreeViewReferenceRows.Font, FontStyle.Regular);
                node.ForeColor = Color.Black;
            }
            // Only the action that changes the current state is enabled: a public row can only be
            // unpublished and a private one only published.
            node.ContextMenuStrip.Items["makePublic"].Enabled = !referenceRowItem.IsPublic;
            node.ContextMenuStrip.Items["makePrivate"].Enabled = referenceRowItem.IsPublic;
        }

        private int GetImageIndex(string name)
        {
            return TiffImageListProvider.GetImageIndex(name);
        }
        #endregion
    }
}
