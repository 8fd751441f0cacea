namespace BELDERIX.IM.CH.Interlis2.UI
{
    partial class ExportForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox exportDataGroupBox;
        private System.Windows.Forms.GroupBox SavePathDocGroupBox;
        private System.Windows.Forms.Label interlisDataModelLabel;
        private System.Windows.Forms.TreeView topicsAndClassesTreeView;
        private System.Windows.Forms.Label topicsAndClassesLabel;
        private System.Windows.Forms.ComboBox interlisDataModelComboBox;
        private System.Windows.Forms.Button SelectLogFilePathButton;
        private System.Windows.Forms.Button SelectXtfExportPathButton;
        private System.Windows.Forms.TextBox logFilePathTextBox;
        private System.Windows.Forms.TextBox xtfExportPathTextBox;
        private System.Windows.Forms.Label logFilePathLabel;
        private System.Windows.Forms.Label xtfExportPathLabel;
        private System.Windows.Forms.Button runExportButton;
        private System.Windows.Forms.Button closeExportButton;
        private System.Windows.Forms.ErrorProvider InputErrorProvider;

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportForm));
            this.exportDataGroupBox = new System.Windows.Forms.GroupBox();
            this.topicsAndClassesTreeView = new System.Windows.Forms.TreeView();
            this.topicsAndClassesLabel = new System.Windows.Forms.Label();
            this.interlisDataModelComboBox = new System.Windows.Forms.ComboBox();
            this.interlisDataModelLabel = new System.Windows.Forms.Label();
            this.SavePathDocGroupBox = new System.Windows.Forms.GroupBox();
            this.SelectLogFilePathButton = new System.Windows.Forms.Button();
            this.SelectXtfExportPathButton = new System.Windows.Forms.Button();
            this.logFilePathTextBox = new System.Windows.Forms.TextBox();
            this.xtfExportPathTextBox = new System.Windows.Forms.TextBox();
            this.logFilePathLabel = new System.Windows.Forms.Label();
            this.xtfExportPathLabel = new System.Windows.Forms.Label();
            this.runExportButton = new System.Windows.Forms.Button();
            this.closeExportButton = new System.Windows.Forms.Button();
            this.InputErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.exportDataGroupBox.SuspendLayout();
            this.SavePathDocGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InputErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // exportDataGroupBox
            // 
            resources.ApplyResources(this.exportDataGroupBox, "exportDataGroupBox");
            this.exportDataGroupBox.Controls.Add(this.topicsAndClassesTreeView);
            this.exportDataGroupBox.Controls.Add(this.topicsAndClassesLabel);
            this.exportDataGroupBox.Controls.Add(this.interlisDataModelComboBox);
            this.exportDataGroupBox.Controls.Add(this.interlisDataModelLabel);
            this.exportDataGroupBox.Name = "exportDataGroupBox";
            this.exportDataGroupBox.TabStop = false;
            // 
            // topicsAndClassesTreeView
            // 
            resources.ApplyResources(this.topicsAndClassesTreeView, "topicsAndClassesTreeView");
            this.topicsAndClassesTreeView.CheckBoxes = true;
            this.topicsAndClassesTreeView.Name = "topicsAndClassesTreeView";
            this.topicsAndClassesTreeView.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.TopicsAndClassesTreeView_BeforeCheck);
            this.topicsAndClassesTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TopicsAndClassesTreeView_AfterCheck);
            // 
            // topicsAndClassesLabel
            // 
            resources.ApplyResources(this.topicsAndClassesLabel, "topicsAndClassesLabel");
            this.topicsAndClassesLabel.Name = "topicsAndClassesLabel";
            // 
            // interlisDataModelComboBox
            // 
            resources.ApplyResources(this.interlisDataModelComboBox, "interlisDataModelComboBox");
            this.interlisDataModelComboBox.FormattingEnabled = true;
            this.interlisDataModelComboBox.Name = "interlisDataModelComboBox";
            this.interlisDataModelComboBox.Sorted = true;
            this.interlisDataModelComboBox.SelectedIndexChanged += new System.EventHandler(this.InterlisDataModel_SelectedIndexChanged);
            // 
            // interlisDataModelLabel
            // 
            resources.ApplyResources(this.interlisDataModelLabel, "interlisDataModelLabel");
            this.interlisDataModelLabel.Name = "interlisDataModelLabel";
            // 
            // SavePathDocGroupBox
            // 
            resources.ApplyResources(this.SavePathDocGroupBox, "SavePathDocGroupBox");
            this.SavePathDocGroupBox.Controls.Add(this.SelectLogFilePathButton);
            this.SavePathDocGroupBox.Controls.Add(this.SelectXtfExportPathButton);
            this.SavePathDocGroupBox.Controls.Add(this.logFilePathTextBox);
            this.SavePathDocGroupBox.Controls.Add(this.xtfExportPathTextBox);
            this.SavePathDocGroupBox.Controls.Add(this.logFilePathLabel);
            this.SavePathDocGroupBox.Controls.Add(this.xtfExportPathLabel);
            this.SavePathDocGroupBox.Name = "SavePathDocGroupBox";
            this.SavePathDocGroupBox.TabStop = false;
            // 
            // SelectLogFilePathButton
            // 
            resources.ApplyResources(this.SelectLogFilePathButton, "SelectLogFilePathButton");
            this.SelectLogFilePathButton.Name = "SelectLogFilePathButton";
            this.SelectLogFilePathButton.UseVisualStyleBackColor = true;
            this.SelectLogFilePathButton.Click += new System.EventHandler(this.SelectLogFilePath_Click);
            // 
            // SelectXtfExportPathButton
            // 
            resources.ApplyResources(this.SelectXtfExportPathButton, "SelectXtfExportPathButton");
            this.SelectXtfExportPathButton.Name = "SelectXtfExportPathButton";
            this.SelectXtfExportPathButton.UseVisualStyleBackColor = true;
            this.SelectXtfExportPathButton.Click += new System.EventHandler(this.SelectXtfExportPath_Click);
            // 
            // logFilePathTextBox
            // 
            resources.ApplyResources(this.logFilePathTextBox, "logFilePathTextBox");
            this.logFilePathTextBox.Name = "logFilePathTextBox";
            this.logFilePathTextBox.TextChanged += new System.EventHandler(this.LogFilePath_TextChanged);
            // 
            // xtfExportPathTextBox
            // 
            resources.ApplyResources(this.xtfExportPathTextBox, "xtfExportPathTextBox");
            this.xtfExportPathTextBox.Name = "xtfExportPathTextBox";
            this.xtfExportPathTextBox.TabStop = false;
            this.xtfExportPathTextBox.TextChanged += new System.EventHandler(this.XtfExportPath_TextChanged);
            // 
            // logFilePathLabel
            // 
            resources.ApplyResources(this.logFilePathLabel, "logFilePathLabel");
            this.logFilePathLabel.Name = "logFilePathLabel";
            // 
            // xtfExportPathLabel
            // 
            resources.ApplyResources(this.xtfExportPathLabel, "xtfExportPathLabel");
            this.xtfExportPathLabel.Name = "xtfExportPathLabel";
            // 
            // runExportButton
            // 
            resources.ApplyResources(this.runExportButton, "runExportButton");
            this.runExportButton.Name = "runExportButton";
            this.runExportButton.UseVisualStyleBackColor = true;
            this.runExportButton.Click += new System.EventHandler(this.RunExport_Click);
            // 
            // closeExportButton
            // 
            resources.ApplyResources(this.closeExportButton, "closeExportButton");
            this.closeExportButton.Name = "closeExportButton";
            this.closeExportButton.UseVisualStyleBackColor = true;
            this.closeExportButton.Click += new System.EventHandler(this.CloseExport_Click);
            // 
            // InputErrorProvider
            // 
            this.InputErrorProvider.ContainerControl = this;
            // 
            // ExportForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.closeExportButton);
            this.Controls.Add(this.runExportButton);
            this.Controls.Add(this.SavePathDocGroupBox);
            this.Controls.Add(this.exportDataGroupBox);
            this.Name = "ExportForm";
            this.Load += new System.EventHandler(this.ExportForm_Load);
            this.exportDataGroupBox.ResumeLayout(false);
            this.exportDataGroupBox.PerformLayout();
            this.SavePathDocGroupBox.ResumeLayout(false);
            this.SavePathDocGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InputErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
