using System.ComponentModel;
using System.Drawing;
using BELDERIX.IM.MAP.BOXtools.Properties;

namespace BELDERIX.IM.MAP.BOXtools.Labels.EditLabelDef
{
    public partial class DialogEditLabelDef
    {
        private IContainer components;
        private System.Windows.Forms.TreeView selectedLabelsTreeView;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.GroupBox groupBoxSelectedObjects;
        private System.Windows.Forms.GroupBox groupBoxOptions;
        private System.Windows.Forms.Button btnCollapse;
        private System.Windows.Forms.Button btnExpand;
        private System.Windows.Forms.DataGridView dataGridOptions;
        private System.Windows.Forms.DataGridViewTextBoxColumn LabelFeatureClass;
        private System.Windows.Forms.DataGridViewComboBoxColumn Options;
        private System.Windows.Forms.ToolTip toolTip;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogEditLabelDef));
            this.selectedLabelsTreeView = new System.Windows.Forms.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.addButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.applyButton = new System.Windows.Forms.Button();
            this.groupBoxSelectedObjects = new System.Windows.Forms.GroupBox();
            this.btnExpand = new System.Windows.Forms.Button();
            this.btnCollapse = new System.Windows.Forms.Button();
            this.groupBoxOptions = new System.Windows.Forms.GroupBox();
            this.dataGridOptions = new System.Windows.Forms.DataGridView();
            this.LabelFeatureClass = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Options = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxSelectedObjects.SuspendLayout();
            this.groupBoxOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // selectedLabelsTreeView
            // 
            resources.ApplyResources(this.selectedLabelsTreeView, "selectedLabelsTreeView");
            this.selectedLabelsTreeView.ImageList = this.imageList;
            this.selectedLabelsTreeView.Name = "selectedLabelsTreeView";
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList, "imageList");
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // addButton
            // 
            resources.ApplyResources(this.addButton, "addButton");
            this.addButton.Name = "addButton";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // removeButton
            // 
            resources.ApplyResources(this.removeButton, "removeButton");
            this.removeButton.Name = "removeButton";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // applyButton
            // 
            resources.ApplyResources(this.applyButton, "applyButton");
            this.applyButton.Name = "applyButton";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // groupBoxSelectedObjects
            // 
            resources.ApplyResources(this.groupBoxSelectedObjects, "groupBoxSelectedObjects");
            this.groupBoxSelectedObjects.Controls.Add(this.btnExpand);
            this.groupBoxSelectedObjects.Controls.Add(this.btnCollapse);
            this.groupBoxSelectedObjects.Controls.Add(this.selectedLabelsTreeView);
            this.groupBoxSelectedObjects.Controls.Add(this.addButton);
            this.groupBoxSelectedObjects.Controls.Add(this.removeButton);
            this.groupBoxSelectedObjects.Name = "groupBoxSelectedObjects";
            this.groupBoxSelectedObjects.TabStop = false;
            // 
            // btnExpand
            // 
            resources.ApplyResources(this.btnExpand, "btnExpand");
            this.btnExpand.Name = "btnExpand";
            this.toolTip.SetToolTip(this.btnExpand, Resources.DialogEditLabelDef_ToolTipExpand);
            this.btnExpand.UseVisualStyleBackColor = true;
            this.btnExpand.Click += new System.EventHandler(this.btnExpand_Click);
            // 
            // btnCollapse
            // 
            resources.ApplyResources(this.btnCollapse, "btnCollapse");
            this.btnCollapse.Name = "btnCollapse";
            this.toolTip.SetToolTip(this.btnCollapse, Resources.DialogEditLabelDef_ToolTipCollapse);
            this.btnCollapse.UseVisualStyleBackColor = true;
            this.btnCollapse.Click += new System.EventHandler(this.btnCollapse_Click);
            // 
            // groupBoxOptions
            // 
            resources.ApplyResources(this.groupBoxOptions, "groupBoxOptions");
            this.groupBoxOptions.Controls.Add(this.dataGridOptions);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.TabStop = false;
            // 
            // dataGridOptions
            // 
            this.dataGridOptions.AllowUserToAddRows = false;
            this.dataGridOptions.AllowUserToDeleteRows = false;
            this.dataGridOptions.AllowUserToOrderColumns = true;
            this.dataGridOptions.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridOptions, "dataGridOptions");
            this.dataGridOptions.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridOptions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridOptions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LabelFeatureClass,
            this.Options});
            this.dataGridOptions.Name = "dataGridOptions";
            this.dataGridOptions.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.datagridview_CellEnter);
            // 
            // LabelFeatureClass
            // 
            resources.ApplyResources(this.LabelFeatureClass, "LabelFeatureClass");
            this.LabelFeatureClass.Name = "LabelFeatureClass";
            // 
            // Options
            // 
            resources.ApplyResources(this.Options, "Options");
            this.Options.Name = "Options";
            // 
            // DialogEditLabelDef
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxOptions);
            this.Controls.Add(this.groupBoxSelectedObjects);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.applyButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogEditLabelDef";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.groupBoxSelectedObjects.ResumeLayout(false);
            this.groupBoxOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridOptions)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
