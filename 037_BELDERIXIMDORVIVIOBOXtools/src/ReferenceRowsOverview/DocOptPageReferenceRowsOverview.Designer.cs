using System.ComponentModel;
using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using System.Windows.Forms;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRowsOverview
{
    partial class DocOptPageReferenceRowsOverview
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DocOptPageReferenceRowsOverview));
            LabelDialogTitle = new Label();
            GroupBoxReferenceRows = new GroupBox();
            TreeViewReferenceRows = new TreeView();
            ListViewReferenceRowDetails = new ListView();
            GroupBoxDetails = new GroupBox();
            GroupBoxReferenceRows.SuspendLayout();
            GroupBoxDetails.SuspendLayout();
            SuspendLayout();
            // 
            // LabelDialogTitle
            // 
            resources.ApplyResources(LabelDialogTitle, "LabelDialogTitle");
            LabelDialogTitle.ForeColor = System.Drawing.Color.Black;
            LabelDialogTitle.Name = "LabelDialogTitle";
            // 
            // GroupBoxReferenceRows
            // 
            resources.ApplyResources(GroupBoxReferenceRows, "GroupBoxReferenceRows");
            GroupBoxReferenceRows.Controls.Add(TreeViewReferenceRows);
            GroupBoxReferenceRows.Name = "GroupBoxReferenceRows";
            GroupBoxReferenceRows.TabStop = false;
            // 
            // TreeViewReferenceRows
            // 
            resources.ApplyResources(TreeViewReferenceRows, "TreeViewReferenceRows");
            TreeViewReferenceRows.Name = "TreeViewReferenceRows";
            // 
            // ListViewReferenceRowDetails
            // 
            resources.ApplyResources(ListViewReferenceRowDetails, "ListViewReferenceRowDetails");
            ListViewReferenceRowDetails.FullRowSelect = true;
            ListViewReferenceRowDetails.HideSelection = false;
            ListViewReferenceRowDetails.MultiSelect = false;
            ListViewReferenceRowDetails.Name = "ListViewReferenceRowDetails";
            ListViewReferenceRowDetails.ShowItemToolTips = true;
            ListViewReferenceRowDetails.UseCompatibleStateImageBehavior = false;
            ListViewReferenceRowDetails.View = View.Details;
            // 
            // GroupBoxDetails
            // 
            resources.ApplyResources(GroupBoxDetails, "GroupBoxDetails");
            GroupBoxDetails.Controls.Add(ListViewReferenceRowDetails);
            GroupBoxDetails.Name = "GroupBoxDetails";
            GroupBoxDetails.TabStop = false;
            // 
            // DocOptPageReferenceRowsOverview
            // 
            Controls.Add(GroupBoxReferenceRows);
            Controls.Add(GroupBoxDetails);
            Controls.Add(LabelDialogTitle);
            MenuItemText = "GB.Admin - Referenzdatensätze Übersicht";
            Name = "DocOptPageReferenceRowsOverview";
            resources.ApplyResources(this, "$this");
            GroupBoxReferenceRows.ResumeLayout(false);
            GroupBoxDetails.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        private Label LabelDialogTitle;
        private GroupBox GroupBoxReferenceRows;
        private TreeView TreeViewReferenceRows;
        private ListView ListViewReferenceRowDetails;
        private GroupBox GroupBoxDetails;
    }

}
