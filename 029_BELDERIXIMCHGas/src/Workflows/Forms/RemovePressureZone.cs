/*
 * Lists every feature of the GA_AD_PRESSUREZONE feature class in a tree view and records the
 * user's choices in the shared RemovePressureZoneData object. The constructor stores the
 * connection and data object before any control is built, because filling the tree reads features
 * through the connection. Selecting a node turns its stored FID back into a Feature and puts it in
 * SelectedFeature. The check box copies its state into deleteLinkedItems.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;
using BELDERIX.IM.CH.Gas.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.Gas.Workflows.Forms
{
    public class RemovePressureZone : Autodesk.Map.IM.Workflows.Forms.WorkflowUserControlDesktop
    {
        private Autodesk.Map.IM.Data.TBConnection connection;
        private RemovePressureZoneData data;
        private TreeView treeView;
        private CheckBox checkBox;
        private System.ComponentModel.IContainer components = null;

        public RemovePressureZone(RemovePressureZoneData workflowData, Autodesk.Map.IM.Data.TBConnection conn)
            : base(workflowData)
        {
            connection = conn;
            data = workflowData;
            InitializeComponent();
            // This must run after InitializeComponent, because it uses the checkBox and treeView
            // that the designer code creates.
            InitControls();
        }

        private void InitControls()
        {
            checkBox.Text = Properties.Resources.wfRemovePressureZoneCheckBox;
            FillListBox();
        }

        private void FillListBox()
        {
            // The tree is cleared first so that calling this again rebuilds the list instead of
            // adding each zone a second time.
            treeView.Nodes.Clear();
            foreach (Feature f in connection.FeatureClasses.Get("GA_AD_PRESSUREZONE").GetFeatures())
            {
                TreeNode tnNode = new TreeNode();
                string value = f.Attributes.Get("NAME_NUMBER").ValueString;
                // For example, a feature whose NAME_NUMBER is 12 and whose FID is 7 is shown as
                // "12 (7)".
                tnNode.Text = String.Format("{0} ({1})", value, f.FID);
                // The FID is kept in Tag so that treeView_AfterSelect can fetch the feature again.
                tnNode.Tag = f.FID;
                treeView.Nodes.Add(tnNode);
            }
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            long fid = (long)treeView.SelectedNode.Tag;
            IEnumerable<Feature> features = connection.FeatureClasses.GetFeatures(new[] { fid }, false);
            // Only the first feature the lookup returns is kept, and First throws if the lookup
            // returns nothing.
            data.SelectedFeature = features.First();
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            // This stays false until the user toggles the box, since the designer code leaves the
            // box unchecked.
            data.deleteLinkedItems = checkBox.Checked;
        }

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
            checkBox = new System.Windows.Forms.CheckBox();
            treeView = new System.Windows.Forms.TreeView();
            SuspendLayout();
            // 
            // checkBox
            // 
            checkBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            checkBox.AutoSize = true;
            checkBox.Location = new System.Drawing.Point(3, 165);
            checkBox.Name = "checkBox";
            checkBox.Size = new System.Drawing.Size(80, 17);
            checkBox.TabIndex = 1;
            checkBox.Text = "checkBox1";
            checkBox.UseVisualStyleBackColor = true;
            checkBox.CheckedChanged += checkBox_CheckedChanged;
            // 
            // treeView
            // 
            treeView.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left) 
                        | AnchorStyles.Right));
            treeView.Location = new System.Drawing.Point(3, 3);
            treeView.Name = "treeView";
            treeView.Size = new System.Drawing.Size(263, 156);
            treeView.TabIndex = 2;
            treeView.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);
            // 
            // RemovePressureZone
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(treeView);
            Controls.Add(checkBox);
            Name = "RemovePressureZone";
            Size = new System.Drawing.Size(269, 185);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
