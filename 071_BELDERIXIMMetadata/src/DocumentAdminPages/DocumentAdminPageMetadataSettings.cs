/*
 * Shows the industry model's metadata items as a checkable tree on a document admin page and hands
 * the user's choices to a MetadataSettingsController. On first activation the controller is
 * created, loads its items, and FillTreeView builds a top node with four group nodes (object
 * classes, labels, intersections, views) whose children come recursively from the controller's
 * item lists. BeforeCheck refuses changes on grayed nodes, and AfterCheck copies the checked state
 * into the node's tagged MetadataFeatureClass and pushes it down to every descendant. Reset
 * reloads the items and rebuilds the tree, and the save button asks the controller to persist the
 * settings.
 */
namespace BELDERIX.IM.Metadata.DocumentAdminPages
{
    using BELDERIX.IM.Metadata.DocumentAdminPages.Controllers;
    using BELDERIX.IM.Metadata.DocumentAdminPages.Models;
    using BELDERIX.IM.Metadata.Properties;
    using Autodesk.Map.IM.Forms;
    using Autodesk.Map.IM.Forms.Desktop;
    using Autodesk.Map.IM.ImageResources.Tiff;
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// This class defines a document admin page to configure metadata settings.
    /// </summary>
    public partial class DocumentAdminPageMetadataSettings : DocumentAdminPage
    {
        /// <summary>
        /// Names given to the top node and the four group nodes; these nodes carry no metadata item
        /// in their Tag.
        /// </summary>
        private const string IM_TREENODE_NAME = "IndustryModelTreeNode";
        private const string OBJECTCLASSES_TREENODE_NAME = "ObjectClassesTreeNode";
        private const string LABEL_TREENODE_NAME = "LabelsTreeNode";
        private const string INTERSECTION_TREENODE_NAME = "IntersectionsTreeNode";
        private const string VIEWS_TREENODE_NAME = "ViewsTreeNode";

        /// <summary>
        /// Created in the first-activation handler; the Reset and save handlers use it, so they
        /// depend on that handler having run.
        /// </summary>
        private MetadataSettingsController metadataSettingsController;
        private ILog logger;

        public DocumentAdminPageMetadataSettings()
        {
            this.InitializeComponent();
            // Scaling is set after InitializeComponent, and PerformLayout then lays the controls
            // out under DPI scaling.
            this.AutoScaleDimensions = new SizeF(ControlHiPPIHelper.StandardDPIX, ControlHiPPIHelper.StandardDPIY);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.PerformLayout();

            this.Load += this.DocumentAdminPageMetadataSettings_Load;
            this.ActivatedFirstTime += this.DocumentAdminPageMetadataSettings_ActivatedFirstTime;
            this.Reset += this.DocumentAdminPageMetadataSettings_Reset;
        }

        /// <summary>
        /// Indicates whether the PlugIn is licensed or not.
        /// </summary>
        /// <returns><see langword="true"/> if the PlugIn is licensed; otherwise, <see langword="false"/>.</returns>
        public sealed override bool LicenseAvailable()
        {
            var currentAssembly = this.GetType().Assembly;
            // The product name comes from the assembly's AssemblyProductAttribute; the title is
            // null when the product manager finds no product of that name.
            var productName = currentAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return BELDERIX.IM.API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(currentAssembly, productTitle, Resources.genModulName, false, false);
        }

        private void DocumentAdminPageMetadataSettings_Load(object sender, EventArgs e)
        {
            this.Text = Resources.DocumentAdminPageMetadataSettings_MenuItemText;
        }

        private void DocumentAdminPageMetadataSettings_ActivatedFirstTime(object sender, System.EventArgs e)
        {
            // Logger and controller are created on first activation rather than in the
            // constructor, using the page's Document.
            this.logger = LogManager.GetLogger(this.GetType());
            this.metadataSettingsController = new MetadataSettingsController(this.Document, this.logger);

            this.LoadLabels();

            // The page stays hidden behind a wait cursor while items load and the tree is built;
            // both are restored once filling is done.
            this.Visible = false;
            var currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            this.metadataSettingsController.LoadMetadataItems();
            this.FillTreeView();

            // Check handlers are attached once, after the first fill, and stay attached through
            // later Reset rebuilds.
            this.TreeViewMetadata.BeforeCheck += this.TreeViewMetadata_BeforeCheck;
            this.TreeViewMetadata.AfterCheck += this.TreeViewMetadata_AfterCheck;

            this.Visible = true;
            Cursor.Current = currentCursor;
        }

        private void DocumentAdminPageMetadataSettings_Reset(object sender, System.EventArgs e)
        {
            // Rebuilds the tree from freshly loaded items, so it shows whatever LoadMetadataItems
            // now returns.
            this.metadataSettingsController.LoadMetadataItems();
            this.FillTreeView();
        }

        private void LoadLabels()
        {
            this.LabelDialogTitle.Text = Resources.DocumentAdminPageMetadataSettings_Title;
            this.GroupBoxMetadata.Text = Resources.DocumentAdminPageMetadataSettings_GroupBoxMetadataText;
        }

        private void FillTreeView()
        {
            // Clearing first keeps a Reset rebuild from adding a second copy of the tree.
            this.TreeViewMetadata.Nodes.Clear();
            this.TreeViewMetadata.ImageList = TiffImageListProvider.Imagelist;

            var industryModelName = this.metadataSettingsController.GetIndustryModelName();

            var topNode = this.CreateTopNode(IM_TREENODE_NAME, industryModelName);

            // Group nodes have a null Tag, so checking one updates no item directly but cascades
            // to its children.
            var objectClass = this.AddNode(OBJECTCLASSES_TREENODE_NAME, Resources.DocumentAdminPageMetadataSettings_Treeview_ObjectClassTopicName, null, TiffNames.ClassUNR.ToString(), topNode, true);
            this.AddTreeViewChildNodes(objectClass, this.metadataSettingsController.MetadataObjectClassItems, true);

            var labelClass = this.AddNode(LABEL_TREENODE_NAME, Resources.DocumentAdminPageMetadataSettings_Treeview_LabelClassTopicName, null, TiffNames.MRTextClassUNR.ToString(), topNode, true);
            this.AddTreeViewChildNodes(labelClass, this.metadataSettingsController.MetadataLabelClassItems, true);

            var intersection = this.AddNode(INTERSECTION_TREENODE_NAME, Resources.DocumentAdminPageMetadataSettings_Treeview_IntersectionTopicName, null, TiffNames.IntersectionUNR.ToString(), topNode, true);
            this.AddTreeViewChildNodes(intersection, this.metadataSettingsController.MetadataIntersectionItems, true);

            // The views group and its whole subtree are created disabled (gray), so BeforeCheck
            // refuses every check change on them.
            var view = this.AddNode(VIEWS_TREENODE_NAME, Resources.DocumentAdminPageMetadataSettings_Treeview_ViewsTopicName, null, TiffNames.ClassUNR.ToString(), topNode, false);
            this.AddTreeViewChildNodes(view, this.metadataSettingsController.MetadataViewItems, false);

            // The top node is attached only after its whole subtree has been built.
            this.TreeViewMetadata.Nodes.Add(topNode);
            this.TreeViewMetadata.CheckBoxes = true;

            topNode.Expand();
            objectClass.Expand();
            this.TreeViewMetadata.Refresh();

            // Scrolls the tree so the top node is visible.
            if (this.TreeViewMetadata.Nodes?.Count > 0)
            {
                this.TreeViewMetadata.Nodes[0].EnsureVisible();
            }
        }

        /// <summary>
        /// Depth-first recursion over each item's ChildItems; the isEnabled flag of the group
        /// applies to the entire subtree.
        /// </summary>
        private void AddTreeViewChildNodes(System.Windows.Forms.TreeNode parentNode, List<IMetadataItem> childMetadataItems, bool isEnabled)
        {
            foreach (IMetadataItem childMetadataItem in childMetadataItems)
            {
                var newNode = this.AddNode(childMetadataItem, parentNode, isEnabled);
                this.AddTreeViewChildNodes(newNode, childMetadataItem.ChildItems, isEnabled);
            }
        }

        private System.Windows.Forms.TreeNode CreateTopNode(string name, string text)
        {
            // The top node starts unchecked, enabled and without a metadata item.
            return this.CreateNode(name, text, null, TiffNames.UnknownUNR.ToString(), false, true);
        }
        
        private System.Windows.Forms.TreeNode CreateNode(string name, string text, IMetadataItem metadataItem, string tiffName, bool isChecked, bool isEnabled)
        {
            var newNode = new System.Windows.Forms.TreeNode();
            newNode.Name = name;
            newNode.Tag = metadataItem;
            newNode.Text = text;
            newNode.ImageIndex = this.GetImageIndex(tiffName);
            newNode.SelectedImageIndex = this.GetImageIndex(tiffName);
            // Item nodes start checked according to the item's Enabled value; group and top nodes
            // start unchecked.
            newNode.Checked = isChecked;

            // The gray fore color is the only marker of a disabled node; NodeIsEnabled tests
            // exactly this color.
            if (!isEnabled)
            {
                newNode.ForeColor = SystemColors.GrayText;
            }

            return newNode;
        }

        private System.Windows.Forms.TreeNode AddNode(string name, string text, IMetadataItem metadataItem, string tiffName, System.Windows.Forms.TreeNode parentNode, bool isEnabled)
        {
            var newNode = this.CreateNode(name, text, metadataItem, tiffName, false, isEnabled);
            parentNode.Nodes.Add(newNode);

            return newNode;
        }

        private System.Windows.Forms.TreeNode AddNode(IMetadataItem metadataItem, System.Windows.Forms.TreeNode parentNode, bool isEnabled)
        {
            // Node name, text and icon come from the item; the checked state comes from the item,
            // while the enabled look comes from its group.
            var newNode = this.CreateNode(metadataItem.Name, metadataItem.DisplayName, metadataItem, metadataItem.TiffName, metadataItem.Enabled, isEnabled);            
            parentNode.Nodes.Add(newNode);

            return newNode;
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            var currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // Persisting is left to the controller, which holds the items whose Enabled values the
            // tree has changed.
            this.metadataSettingsController.SaveSettings();

            Cursor.Current = currentCursor;
        }

        private void TreeViewMetadata_BeforeCheck(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // Cancelling leaves the check state unchanged and AfterCheck is not raised for that
            // node.
            e.Cancel = !this.NodeIsEnabled(e.Node);
        }

        private bool NodeIsEnabled(System.Windows.Forms.TreeNode node)
        {
            // Any node whose fore color is not GrayText counts as enabled.
            if (node.ForeColor == SystemColors.GrayText)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Setting Checked on child nodes in CheckChildrens raises BeforeCheck and AfterCheck again
        /// for each child, so their tagged items are updated too and gray children refuse the
        /// change.
        /// </summary>
        private void TreeViewMetadata_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            var currentTreeNode = e.Node;

            if (currentTreeNode != null)
            {
                this.UpdateMetadataItem(currentTreeNode);
            }

            if (currentTreeNode.Nodes?.Count > 0)
            {
                this.CheckChildrens(currentTreeNode.Nodes, currentTreeNode.Checked);
            }
        }

        private void UpdateMetadataItem(System.Windows.Forms.TreeNode treeNode)
        {
            // Only MetadataFeatureClass tags are updated; group and top nodes with a null Tag, and
            // other item types, are left alone.
            if (!(treeNode.Tag is MetadataFeatureClass metadataFeatureClassItem))
            {
                return;
            }

            metadataFeatureClassItem.Enabled = treeNode.Checked;
        }

        /// <summary>
        /// For example, unchecking the object classes group sets Checked to false on every node
        /// below it, at every depth.
        /// </summary>
        private void CheckChildrens(System.Windows.Forms.TreeNodeCollection treeNodeCollection, bool isChecked)
        {
            foreach (System.Windows.Forms.TreeNode treeNode in treeNodeCollection)
            {
                treeNode.Checked = isChecked;

                if (treeNode.Nodes?.Count > 0)
                {
                    this.CheckChildrens(treeNode.Nodes, isChecked);
                }
            }
        }

        /// <summary>
        /// The index refers to the TiffImageListProvider image list that FillTreeView assigns to
        /// the tree.
        /// </summary>
        private int GetImageIndex(string name)
        {
            return TiffImageListProvider.GetImageIndex(name);
        }
    }
}
